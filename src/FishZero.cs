/*
 * One row of the fish-size table (fishzero), indexed by size: the reel bar speeds for a fish of
 * that size and the top of the critical-hit roll. FishingGame.InitAttribute copies them.
 */
[System.Serializable]
public class FishZero {
	public float HongSpeed;//红条上升
	public float HongSubSpeed;//红条下降
	public float LvSpeed;//绿条上升
	public float LvSubSpeed;//绿条下降
	public float LvSpeedBaoji;//暴击绿条
	public int Random_Baoji_MaxNum;//暴击随机上限
}
