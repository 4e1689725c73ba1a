/*
 * Turns events from the float animation into bite and hook-timing state. yu_true and yu_false open
 * and close the window in which shangyu is true, and update the Deng hint when isDengShow is set.
 * zt_is_zhao_true and zt_is_zhao_false record the timing and write the reason into
 * OverMaxDhkText1, which ShowOverMaxDhk displays later. test1 schedules SendBJ1, which calls
 * blvar.random_init, after a delay built from the selected shop items.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PiaoAnimaEvent : MonoBehaviour {
    public int FishStageOne;
    public int FishStageTwo;
    public int CurrentFish;//当前鱼漂时间
    public bool shangyu;
	public bool zt_is_zhao;
    public Deng Dengvar;
    public FishingGame blvar;

	public yushibuff yushibuffvar;

	private int waiting=0;
	private int Yuer3waiting=0;//pt



    // Use this for initialization
    void Start () {
        shangyu = false;
    }
    void yu_true()
    {
              shangyu = true;
        Debug.Log(" yu_true()");
        if (GamesManager.Instance.isDengShow)
        {
            Dengvar.DengSwitch(1, "按住竿", "");
        }
        print("yu_true");
    }
    void yu_false()
    {
               shangyu = false;
        print("yu_false");
        if (GamesManager.Instance.isDengShow)
        {
            Dengvar.DengSwitch(0, "鱼吐饵了，动作慢了", "");
        }
    }

	void zt_is_zhao_true(){
		// Setting isFishInit here is what lets ShowOverMaxDhk show the retry button in place of
		// the empty-rod texts.
		GamesManager.Instance.isFishInit = true;
        Debug.Log("进入zt_is_zhao_true");
        zt_is_zhao = true;
		//提醒
        Text OverMaxDhkText1 = GameObject.Find("OverMaxDhk").transform.Find("llt_max_dhk/OverMaxDhkText1").GetComponent<Text>();
        OverMaxDhkText1.text = "提竿过早";

    }
    void zt_is_zhao_false(){
		zt_is_zhao = false;
        Text OverMaxDhkText1 = GameObject.Find("OverMaxDhk").transform.Find("llt_max_dhk/OverMaxDhkText1").GetComponent<Text>();
        OverMaxDhkText1.text = "提竿晚了";


    }
    /// <summary>
    /// Runs only while xingshou is active. After all eight calls, xingshouButton2 is the only
    /// button left active.
    /// </summary>
    void XingshouShowButton()
    {
        Debug.Log("进入XingshouShow子程");

        if (GameObject.Find("xingshou"))
        {
            Debug.Log("进入XingshouShow子程2");
            GameObject xingshou_ui = GameObject.Find("xingshou");

            GameObject xingshouButton1 = xingshou_ui.transform.Find("xingshouButton1").gameObject;
            GameObject xingshouButton2 = xingshou_ui.transform.Find("xingshouButton2").gameObject;
            GameObject xingshouButton3 = xingshou_ui.transform.Find("xingshouButton3").gameObject;
            GameObject xingshouButton4 = xingshou_ui.transform.Find("xingshouButton4").gameObject;

            Debug.Log("进入XingshouShow子程num1");
                    xingshouButton1.SetActive(true);
                    xingshouButton2.SetActive(false);
                    xingshouButton3.SetActive(false);
                    xingshouButton4.SetActive(false);
                    xingshouButton1.SetActive(false);
                    xingshouButton2.SetActive(true);
                    xingshouButton3.SetActive(false);
                    xingshouButton4.SetActive(false);
        
        }
    }

	void test0(){
		Debug.Log ("tets0");
	}
	void test1(){
        if (GamesManager.Instance.isDengShow)
        {
            Dengvar.DengSwitch(0, "灯亮时，按住竿！橙条满时松手", "");
        }
		waiting = 0;
		Yuer3waiting = 0;//pt


        // Yuer3waiting is taken from YuerDaoJu.waiting on every call, whether or not shopGoods3 is
        // selected.
        Yuer3waiting = yushibuffvar.YuerDaoJu.waiting;
		// The delays are in seconds. For example, with shopGoods3 selected, YuerDaoJu.waiting at
		// 2, and shopGoods2 selected at level 120, waiting is 5.
		if (yushibuffvar.shopGoods3.IsSelect == 1) {
			waiting = waiting + Yuer3waiting;
		}
		if (yushibuffvar.shopGoods2.IsSelect == 1 && GamesManager.Instance.NowLevel>=120) {
			waiting = waiting + 3;
		}
		if (yushibuffvar.shopGoods15.IsSelect == 1 && GamesManager.Instance.NowLevel>=120) {
			waiting = waiting + 7;
		}
		Debug.Log ("落漂到底。。。 waiting：" + waiting);
		Invoke ("SendBJ1", waiting);
	}

	/// <summary>
	/// SendBJ1 is reached only through the Invoke in test1.
	/// </summary>
	void SendBJ1(){
		blvar.random_init ();
	}
	// Update is called once per frame
	void Update () {
		
	}
}
