/// <summary>
/// Holds one item record as plain public fields with no logic: identity, count, diamond and gold
/// prices, display text, per-size and per-kind fish values, a wait time and a limit.
/// </summary>
public class DaoJuInfo
{
	public int id;

	public string name;

	public int count;

	public int diamondprice;

	public string icon;

	public int goldprice;

	public string type;

	public string info;

    public string effect;

	public double rare;

	public double huge;

	public double big;

	public double medium;

	public double small;

	public int waiting;

	public double jiyu;

	public double liyu;

	public double caoyu;

	public double lianyu;

	public double luoshiqing;

	public double heiyu;

	public double damahayu;

	public double hualu;

	public double yongyu;

	public double haiyu;

	public int limit;
}
