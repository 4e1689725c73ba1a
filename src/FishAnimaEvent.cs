/*
 * Drives the reveal of the caught fish. Start looks up the lamp, yu obj and top_tanchu by name and
 * at once sizes the fish with BigFishMode. FishAnimaOverEvent then marks the animation finished
 * and sends PlayMaker events that pop up the right panel and the top storage notice. The named
 * objects must be active when Start runs, because GameObject.Find skips inactive ones.
 */
using UnityEngine;

public class FishAnimaEvent : MonoBehaviour {
    public bool FishAnimaIsOver = false;
    public PlayMakerFSM behavior;
    public GameObject Deng;
    public GameObject yu_obj;
    public GameObject top_tanchu;

    void Start () {
        Deng = GameObject.Find("Deng");
        yu_obj = GameObject.Find("yu obj");
        top_tanchu = GameObject.Find("top_tanchu");
        BigFishMode();
	}
	
	void Update () {
	
	}
    /// <summary>
    /// 鱼出现动画结束后，触发可以开始右边滚动条停止滚动与UI的弹出
    /// </summary>
    public void FishAnimaOverEvent() 
    {
        Debug.Log("鱼动画完了，该弹出R框了");
        FishAnimaIsOver = true;//鱼动画结束
        // The same behavior field is reused for each FSM, so after this method it points at
        // top_tanchu's FSM.
        behavior = yu_obj.GetComponent<PlayMakerFSM>();
        behavior.Fsm.Event("PopupRightUI");

        //顶部提示存包信息
        behavior = top_tanchu.GetComponent<PlayMakerFSM>();
        behavior.Fsm.Event("topbox_popup");
    }
    /// <summary>
    /// 处理大于100kg的鱼的动画效果。鱼越大，则出现的区域就越大
    /// </summary>
    public void BigFishMode()
    {
        // Deng stays null when the lamp object was inactive at Start, and then no lamp text is
        // set.
        if (Deng)
        {
            Deng.GetComponent<Deng>().DengSwitch(2, "上鱼！", string.Empty);            
            print("BigFishMode内亮灯");
        }

        // Each weight band includes its lower bound and excludes its upper one, and at most one
        // band matches. Example: a weight of 25000 falls in 20000 to 30000 and gives 0.8; under 70
        // gives 0.5, 70 to under 100 gives 0.25, and 80000 or more gives 1.4.
        float size = 0;

        print(GamesManager.Instance.FishWinWeigth);
        if (GamesManager.Instance.FishWinWeigth <70)
        {            
            size = 0.5f;                  
        }
        if (GamesManager.Instance.FishWinWeigth >= 70 && GamesManager.Instance.FishWinWeigth < 100)
        {
            size = 0.25f;
        }
        if (GamesManager.Instance.FishWinWeigth >= 100 && GamesManager.Instance.FishWinWeigth < 500)
        {
            size = 0.3f;
        }
        if (GamesManager.Instance.FishWinWeigth >= 500 && GamesManager.Instance.FishWinWeigth < 1000)
        {
            size = 0.4f;
        }
        if (GamesManager.Instance.FishWinWeigth >= 1000 && GamesManager.Instance.FishWinWeigth < 5000)
        {
            size = 0.5f;
        }
        if (GamesManager.Instance.FishWinWeigth >= 5000 && GamesManager.Instance.FishWinWeigth < 10000)
        {
            size = 0.6f;
        }
        if (GamesManager.Instance.FishWinWeigth >= 10000 && GamesManager.Instance.FishWinWeigth < 20000)
        {
            size = 0.7f;
        }
        if (GamesManager.Instance.FishWinWeigth >= 20000 && GamesManager.Instance.FishWinWeigth < 30000)
        {
            size = 0.8f;
        }
        if (GamesManager.Instance.FishWinWeigth >= 30000 && GamesManager.Instance.FishWinWeigth < 40000)
        {
            size = 0.9f;
        }
        if (GamesManager.Instance.FishWinWeigth >= 40000 && GamesManager.Instance.FishWinWeigth < 50000)
        {
            size = 1f;
        }
        if (GamesManager.Instance.FishWinWeigth >= 50000 && GamesManager.Instance.FishWinWeigth < 60000)
        {
            size = 1.1f;
        }
        if (GamesManager.Instance.FishWinWeigth >= 60000 && GamesManager.Instance.FishWinWeigth < 70000)
        {
            size = 1.2f;
        }
        if (GamesManager.Instance.FishWinWeigth >= 70000 && GamesManager.Instance.FishWinWeigth < 80000)
        {
            size = 1.3f;
        }
        if (GamesManager.Instance.FishWinWeigth >= 80000)
        {
            size = 1.4f;
        }
        // Only x and y scale with weight; z stays at 1.
        transform.localScale = new Vector3(size, size, 1);

        Debug.Log("进入BigFishMode，用来放大大鱼,最终重量为+" + GamesManager.Instance.FishWinWeigth);
        
    }
}
