/*
 * Holds the play state that lives across scenes: the level being played (NowLevel, 1 at first),
 * the lamp and bait-lock flags, VIP and rod flags, the fish kept for a paid retry, the big-fish
 * mode of the fish on the hook and its weight, and the local version numbers that bmob_con reads.
 * Instance is made with the class, so it is never null.
 */
using UnityEngine;

public class GamesManager {
	public static GamesManager Instance = new GamesManager();

	public int NowLevel = 1;//当前关卡，120-124为黑坑
	public bool isDengShow;//灯是否亮
	public bool isDengcount0;//灯道具用完
	public int FishWinWeigth;//本次鱼获重量
	public bool isFishInit;//本竿是否已上鱼
	public bool YuerSuoDing;//饵料锁定
	public bool isVIP;
	public bool AgainFishObjBool;//重钓开关
	public GameObject AgainFishObj;//重钓的鱼
	public bool BigMode;//大鱼模式
	public bool HugeMode;//巨大模式
	public bool IsRare;//稀有鱼
	public int BigModeUpLevel;//大鱼模式等级
	public bool isGan20;
	public bool isGan21;
	public bool isGan2021;
	public bool FZBLogisUpDate;//防作弊日志是否已写
	public float VersionLocal = 1.0f;//本地版本
	public float VersionLocalQD = 1.0f;//渠道
	public int VersioSwitch = 1;//PayOpen开关编号
}
