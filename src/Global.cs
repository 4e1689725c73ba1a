/*
 * Global switches that last for the whole run, across scenes: the effects switch (isTXOpen, on by
 * default, keeps the cloud and bird and the rod texture checks), VIP5, whether stamina was already
 * restored this run, login state, whether the version answer was fetched, whether the pay query
 * ran, and the order info for the PayTable row. instance is made with the class, so it is never
 * null.
 */

public class Global {
	public static Global instance = new Global();

	public bool isTXOpen = true;//特效开关
	public bool IsVip5;
	public bool IstTiLiHuifuED;//本次运行已恢复过体力
	public bool isLogin;
	public bool IsVersion;//版本信息已取得
	public bool isUquery;
	public string objectidInfo;//订单信息
}
