/*
 * One row of the fish table (fishobjinfo): the prefab name (its third '_' field is the row), the
 * tank number, the name shown, the diamonds and count won, the float pattern and its hint, the
 * size row, and the gold and weight ranges. FishingGame.FishInit copies a row into the current
 * catch.
 */
[System.Serializable]
public class FishObjectInfo {
	public string name;
	public string FishPrefab;
	public int fishInitIsNum;//水箱编号
	public string WinFishName;
	public int WinDiamond;
	public int WinFishNum;
	public int WinLong;
	public string WinFishZhao_True;//漂相提示
	public int PiaoNum;//漂相类型
	public int FishSize;//fishZero行号
	public int WinGlodMini;
	public int WinGlodMax;
	public int WinFishWeightMini;
	public int WinFishWeightMax;
}
