/*
 * Holds one fish's stocking and storage state as private fields behind plain get/set properties
 * with no checks. It keeps the stocking price and limits, the gold earned so far, the hourly
 * price, the best weight and its date, the count, the stored count and the storage start time.
 * Unset DateTime properties read as DateTime.MinValue and unset ints read as 0.
 */
using UnityEngine;
using System;

public class FishInfo {
	//屯鱼 名字 区间，当前价格，最大屯鱼时间，多少小时额满，可屯鱼最大价格，可屯鱼最大钻石，已屯鱼数量，已屯鱼时间
	private string name;
	private int price;
	private int maxMinute;
	private int maxPrice;
	private int maxDiamond;
	private int nowGetGold;
	private int oneHourPrice;
	private int maxWeight;//最大体重
	private DateTime  maxWeightDate;//最大体重日期
	//存鱼
	//鱼名 数量 存入时间
	private int count;
	private int storeCount;
	private DateTime storeStartDate;
	public int MaxPrice
	{
		get{return maxPrice;}
		set {maxPrice = value;}
	}
	public int MaxDiamond
	{
		get{return maxDiamond;}
		set {maxDiamond = value;}
	}
	public int NowGetGold
	{
		get{return nowGetGold;}
		set {nowGetGold = value;}
	}
	public int OneHourPrice
	{
		get{return oneHourPrice;}
		set {oneHourPrice = value;}
	}
	public int MaxMinute
	{
		get{return maxMinute;}
		set {maxMinute = value;}
	}
	public string Name
	{
		get{return name;}
		set {name = value;}
	}
	public int Price
	{
		get{return price;}
		set {price = value;}
	}
	public int Count
	{
		get{return count;}
		set {count = value;}
	}
	public int StoreCount
	{
		get{return storeCount;}
		set {storeCount = value;}
	}
	/// <summary>
	/// StoreStartDate is only stored here; nothing in this class measures elapsed time from it.
	/// </summary>
	public DateTime StoreStartDate
	{
		get{return storeStartDate;}
		set {storeStartDate = value;}
	}
	public int MaxWeight
	{
		get{return maxWeight;}
		set {maxWeight = value;}
	}
	public DateTime MaxWeightDate
	{
		get{return maxWeightDate;}
		set {maxWeightDate = value;}
	}
 }
