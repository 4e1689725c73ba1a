/*
 * Instantiates PrefabHeiKeng under this object once several checks pass: VIP status, or else level
 * and pay switch, then network and login. IndexHeiKengTopButtonClick also adds one
 * HeiKengTopPrefab under topHeiKeng_pos and calls getHeiKengArray.
 */
using UnityEngine;
public class heikeng_pos : MonoBehaviour
{
	public GameObject PrefabHeiKeng;
	
	public bmob_con bmob_convar;
	
	public GameObject HeiKengTopPrefab;
	public heikeng_pos()
	{
		
	}
	private void Start()
	{
		
		bmob_convar = GameObject.Find("bmob_con").GetComponent<bmob_con>();
		
	}
	private void Update()
	{
		
		
		
	}
	
	public void ButtonClick()
	{
		print("isvip:"+GamesManager.Instance.isVIP);
		//函数开始没vip判断级数
		if (!GamesManager.Instance.isVIP)
		{
			
			// Non-VIP players need a level of at least 5 and a LoginPaySwitch of 1. Failing either
			// one blocks, so level 7 with the switch at 0 still returns.
			if ((GameObject.Find("bj1").GetComponent<FishingGame>().var_level_num < 5)||(PlayerPrefs.GetInt("LoginPaySwitch")!=1))
			{
					
				GameObject.Find("bj1").GetComponent<FishingGame>().open_xxk_piao2("5级开放");
				return;
			}
		}
		
		if (!GameObject.Find("bmob_con").GetComponent<bmob_con>().isNetAndLoginGood())
		{
			
			return;
		}
		
		GameObject heikeng = Instantiate(PrefabHeiKeng);
		heikeng.name = "heikeng";
		heikeng.transform.SetParent(transform, false);
		
		
	}
	
	
	public void IndexHeiKengTopButtonClick()
	{
		
		//函数开始没vip判断级数
		if (!GamesManager.Instance.isVIP)
		{
			
			if ((GameObject.Find("bj1").GetComponent<FishingGame>().var_level_num < 5)||(PlayerPrefs.GetInt("LoginPaySwitch")!=1))
			{
					
				GameObject.Find("bj1").GetComponent<FishingGame>().open_xxk_piao2("5级开放");
				return;
			}
		}
		// ButtonClick repeats these checks, and every successful click adds another heikeng
		// instance.
		if (!bmob_convar.isNetAndLoginGood()) return;
		ButtonClick();
		CreateHeiKengTop();
		
		
	}
	
	
	public void CreateHeiKengTop()
	{
		
		GameObject parentHeiKengTop = GameObject.Find("topHeiKeng_pos");
		
		// The top is created only when the parent has no children, so repeated clicks never stack
		// tops or request the array again.
		if (parentHeiKengTop.transform.childCount==0)
		{
			
			GameObject HeiKengTop = Instantiate(HeiKengTopPrefab);
			
			HeiKengTop.transform.SetParent(parentHeiKengTop.transform , false);
			HeiKengTop.name = "HeiKengTop";
			bmob_convar.getHeiKengArray();  
		}
		else{
			print("child不为0");
			
		}
		
		
		
	}
	
	
}
