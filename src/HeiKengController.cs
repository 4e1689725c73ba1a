/*
 * Builds the list of five paid pits for levels 120 to 124, keeps the set of levels whose entry fee
 * was paid today, and charges that fee before a level starts. Start runs load, then Listtest, then
 * AddChildHeikeng, so the list is drawn from the restored purchases, and on a new day from an
 * emptied set. Each pit's fee, unlock thresholds and label come from the underscore-separated
 * levelcontent string in blvar.GuanQia. Purchases are held in IsBuyList and mirrored in
 * PlayerPrefs slots IsBuyList_0 to IsBuyList_9. HeiKengyuanChild reads that list and sets
 * GamesManager.Instance.NowLevel before BuyButtonClick runs.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;  //因为使用到了System.Collections.Generic，因此必须写。应该是容器方面的如List和Dictionary等。
using UnityEngine.UI;

public class HeiKengController : MonoBehaviour
{
    /// <summary>
    /// Container under Panel/list; AddChildHeikeng looks it up again, so any value set in the
    /// inspector is replaced.
    /// </summary>
    public GameObject HeiKenglist;
    /// <summary>
    /// Prefab cloned once per pit; its child paths (yuan_bg, shuo, bgimg) are looked up by name, so
    /// renaming them breaks AddChildHeikeng.
    /// </summary>
    public GameObject HeiKengyuanChild;

    public GameObject HeiKengTopPrefab;

    public yushibuff yushibuffvar;
    /// <summary>
    /// One background per pit, indexed by the loop counter 0 to 4, so all five slots must be
    /// filled.
    /// </summary>
    public Sprite[] spriteBG = new Sprite[5];
    public FishingGame blvar;
    public int savedateday_hk_int;
    public int nowdateday_hk_int;
    /// <summary>
    /// Levels (boxed ints) paid for today; ArrayList.Contains compares by value, so an int level
    /// finds an int entry. Listtest empties it when the stored day differs.
    /// </summary>
    public ArrayList IsBuyList = new ArrayList();
    public bmob_con bmob_convar;

    void Start()
    {
        
        blvar = GameObject.Find("bj1").GetComponent<FishingGame>();
        bmob_convar = GameObject.Find("bmob_con").GetComponent<bmob_con>();
        load();
        Listtest();
        AddChildHeikeng();
    }

    void AddChildHeikeng()
    {
        // Levels 120 to 124 map to the five children; the name suffix written below is parsed back
        // by HeiKengyuanChild.Start to know its level.
        int NowSelectLevel = 120;
        HeiKenglist = this.transform.Find("Panel/list").gameObject;//用空对象父类找到ListContent
        //用循环在容器里面添加5个HeiKengyuanChild，并且初始化对应关卡
        for (int i = 0; i < 5; i++)
        {

            GameObject go = GameObject.Instantiate(HeiKengyuanChild);
            // Setting transform.parent keeps the world transform, so the scale is reset to 1 under
            // the list afterwards.
            go.transform.parent = HeiKenglist.transform;
            go.transform.localScale = new Vector3(1, 1, 1);
            go.name = "HeiKengyuanChild_" + NowSelectLevel;
            string GuanQiaString = blvar.GuanQia[NowSelectLevel].levelcontent;
            // Fields used: 3 the fee, 4 the required player level, 5 a threshold compared with
            // vipAllBuyMoney, 6 the text shown on the pit; fewer than seven fields throws
            // IndexOutOfRangeException.
            string[] GuanQiaArray = GuanQiaString.Split('_');

            //进黑坑扣费
            Text KengFeiText = go.transform.Find("yuan_bg/KengFeiText").GetComponent<Text>();
            KengFeiText.text = GuanQiaArray[3];

            //解锁需求：VIP几 或者 人物等级
            int NeedUnlockLevelint = int.Parse(GuanQiaArray[4]);
            int NeedUnlockLevelVIP = int.Parse(GuanQiaArray[5]);
            Text HeiKengClildVIPTextString = go.transform.Find("shuo/shuoImage/HeiKengClildVIPText").GetComponent<Text>();

            int HeikengVIP = 0;
            // Turns the field-5 threshold into the VIP tier shown in the hint, e.g. 29 shows VIP2;
            // a value not listed leaves tier 0, while the raw threshold is still used in the
            // unlock test below.
            switch (NeedUnlockLevelVIP)
            {
                case 6:
                    HeikengVIP = 1;
                    break;
                case 29:
                    HeikengVIP = 2;
                    break;
                case 98:
                    HeikengVIP = 3;
                    break;
                case 198:
                    HeikengVIP = 4;
                    break;
                case 500:
                    HeikengVIP = 5;
                    break;
                default:
                    break;

            }
            HeiKengClildVIPTextString.text = NeedUnlockLevelint + "级" + "或" + "VIP" + HeikengVIP + "解锁";

            Text KengbianhaoText = go.transform.Find("yuan_bg/Text").GetComponent<Text>();
            KengbianhaoText.text = GuanQiaArray[6];

            Image bgimg = go.transform.Find("bgimg").GetComponent<Image>();
            bgimg.sprite = spriteBG[i];

            // Either condition unlocks: player level at least field 4, or vipAllBuyMoney at least
            // field 5.
            if ((blvar.var_level_num >= NeedUnlockLevelint || blvar.vipAllBuyMoney >= NeedUnlockLevelVIP))//如果已经满足了等级或者Vip条件
            {
                GameObject tuxiang = go.transform.Find("shuo").gameObject;
                tuxiang.SetActive(false);
            }
            else
            {
                // An empty fee text marks the pit as locked; HeiKengyuanChild.buttonclick checks
                // exactly this to refuse the click.
                KengFeiText.text = string.Empty;
                GameObject gm = go.transform.Find("yuan_bg/glodimg").gameObject;
                gm.SetActive(false);
            }
            // Runs after the lock test and writes non-empty text, so a bought pit stays clickable
            // even when its conditions fail. It also rewrites the shared pay box under heikeng
            // each time a bought level is found.
            if (IsBuyList.Contains(NowSelectLevel))  //是否已买票，买票过了就不显示进黑坑扣费了
            {
                Debug.Log("已经购买");
                GameObject sh = go.transform.Find("yuan_bg/glodimg").gameObject;
                sh.SetActive(false);

                Text HeikengPayBox_XFind = GameObject.Find("heikeng").transform.Find("HeikengPayBox/dhk_oknot_gold/glodimg/KengFeiText").GetComponent<Text>();
                HeikengPayBox_XFind.text = "已买票";

                GameObject HeikengPayBox_XFind_Chile = GameObject.Find("heikeng").transform.Find("HeikengPayBox/dhk_oknot_gold/glodimg/goldimg").gameObject;
                HeikengPayBox_XFind_Chile.SetActive(false);

                Text Sp = go.transform.Find("yuan_bg/KengFeiText").GetComponent<Text>();
                Sp.text = "开放中";
            }
            NowSelectLevel++;
        }
    }

    /// <summary>
    /// Sets the pay box for GamesManager.Instance.NowLevel: a bought level gets the enter label,
    /// the bought text and a hidden gold icon; otherwise it gets the buy label and a visible icon,
    /// and the fee text is left as the caller set it.
    /// </summary>
    public void HeikengPayBoxIsShow()
    {
        if (IsBuyList.Contains(GamesManager.Instance.NowLevel))  //是否已买票，买票过了就不显示进黑坑扣费了
        {
            Debug.Log("已经购买");
            Text Sp = GameObject.Find("heikeng").transform.Find("HeikengPayBox/dhk_oknot_gold/Button/Text").GetComponent<Text>();
            Sp.text = "进入";
            Text p = GameObject.Find("heikeng").transform.Find("HeikengPayBox/dhk_oknot_gold/glodimg/KengFeiText").GetComponent<Text>();
            p.text = "已买票";
            GameObject goldImg = GameObject.Find("heikeng").transform.Find("HeikengPayBox/dhk_oknot_gold/glodimg/goldimg").gameObject;
            goldImg.SetActive(false);
        }
        else
        {
            Debug.Log("没有购买");
            Text Sp =GameObject.Find("heikeng").transform.Find("HeikengPayBox/dhk_oknot_gold/Button/Text").GetComponent<Text>();
            Sp.text = "购买";
            GameObject goldImg = GameObject.Find("heikeng").transform.Find("HeikengPayBox/dhk_oknot_gold/glodimg/goldimg").gameObject;
            goldImg.SetActive(true);
        }
    }

    /// <summary>
    /// Checks run in order, and the first failing one shows a message and returns before any gold
    /// is spent.
    /// </summary>
    public void BuyButtonClick()
    {

        // Field 3 of the selected level's content is the fee charged below.
        string NeedMoneyString = blvar.GuanQia[GamesManager.Instance.NowLevel].levelcontent;
        string[] NeedMoneyArray = NeedMoneyString.Split('_');
        print("当前饵3选择为：" + PlayerPrefs.GetInt("shopGoods3_IsSelect") + "NowLevel:" + GamesManager.Instance.NowLevel);


        if ((PlayerPrefs.GetInt("shopGoods1_IsSelect") == 1))
        {
            blvar.open_xxk_piao2("限饵：中级鱼饵、商品饵");
            return;
        }


        if ((PlayerPrefs.GetInt("shopGoods10_IsSelect") == 1))
        {
            blvar.open_xxk_piao2("不能使用：自动钓鱼器");
            return;
        }

        // Each level has its own cap on TestGanInt: 120 allows up to 3, 121 up to 5, 122 up to 6,
        // 123 up to 7 and 124 up to 8. For example, level 121 with shopGoods9 selected gives 6 > 5
        // and is refused, while no selection gives 0 and passes every cap.
        if (GamesManager.Instance.NowLevel == 120 && TestGanInt() > 3)
        {
            blvar.open_xxk_piao2("请换竿：碳素竿(及以下竿)");
            return;
        }

        if (GamesManager.Instance.NowLevel == 121 && TestGanInt() > 5)
        {
            blvar.open_xxk_piao2("请换竿：纳米硼竿(及以下竿)");
            return;
        }

        if (GamesManager.Instance.NowLevel == 122 && TestGanInt() > 6)
        {
            blvar.open_xxk_piao2("请换竿：钛金竿(及以下竿)");
            return;
        }

        if (GamesManager.Instance.NowLevel == 123 && TestGanInt() > 7)
        {
            blvar.open_xxk_piao2("请换竿：大物师 (及以下竿)");
            return;
        }

        if (GamesManager.Instance.NowLevel == 124 && TestGanInt() > 8)
        {
            blvar.open_xxk_piao2("请换竿：水乡鲤 (及以下竿)");
            return;
        }
        // A ticket already bought today enters the level without charging again.
        if (IsBuyList.Contains(GamesManager.Instance.NowLevel))
        {
            Debug.Log("已购买,进入游戏");
            startGame();
        }
        else
        {
            // Gold equal to the fee is enough to buy.
            if (blvar.var_gold_int >= int.Parse(NeedMoneyArray[3]))
            {
                // The fee is taken and the game saved before the level is recorded; save() then
                // persists IsBuyList so the ticket survives a restart on the same day.
                blvar.subGold(int.Parse(NeedMoneyArray[3]));//减掉门票
                blvar.SaveAll();
                bmob_convar.UpdateGame();
                blvar.RefreshData();
                IsBuyList.Add(GamesManager.Instance.NowLevel);

                save();
                //付费金币成功，进入黑坑游戏开始
                Debug.Log(GamesManager.Instance.NowLevel+"关是否已付费@"+ IsBuyList.Contains(GamesManager.Instance.NowLevel)); 
                //进入黑坑UI及游戏
                startGame();

            }
            else
            {
                blvar.open_xxk_piao2("金币不足");
            }
        }
    }

    /// <summary>
    /// Does nothing when no LoadingObject exists; otherwise it shows the loading panel, and
    /// SendMessage calls LoadNextLevel on that object's scripts.
    /// </summary>
    public void startGame()
    {
        if (GameObject.Find("LoadingObject"))
        {
            GameObject.Find("Canvas").transform.Find("LoadingPanelBG").gameObject.SetActive(true);
            GameObject.Find("LoadingObject").SendMessage("LoadNextLevel");
        }

    }

    /// <summary>
    /// Returns the rank of the first selected item in the fixed key order shopGoods4 to 9, then 16
    /// to 21, giving 1 to 12, or 0 when none is selected. HeiKengyuanChild has the same method, and
    /// both must stay in step with the caps.
    /// </summary>
    int TestGanInt()
    {
        if (PlayerPrefs.GetInt("shopGoods4_IsSelect") == 1)
        {
            return 1;
        }
        else if (PlayerPrefs.GetInt("shopGoods5_IsSelect") == 1)
        {
            return 2;
        }
        else if (PlayerPrefs.GetInt("shopGoods6_IsSelect") == 1)
        {
            return 3;
        }
        else if (PlayerPrefs.GetInt("shopGoods7_IsSelect") == 1)
        {
            return 4;
        }
        else if (PlayerPrefs.GetInt("shopGoods8_IsSelect") == 1)
        {
            return 5;
        }
        else if (PlayerPrefs.GetInt("shopGoods9_IsSelect") == 1)
        {
            return 6;
        }
        else if (PlayerPrefs.GetInt("shopGoods16_IsSelect") == 1)
        {
            return 7;
        }
        else if (PlayerPrefs.GetInt("shopGoods17_IsSelect") == 1)
        {
            return 8;
        }
        else if (PlayerPrefs.GetInt("shopGoods18_IsSelect") == 1)
        {
            return 9;
        }
        else if (PlayerPrefs.GetInt("shopGoods19_IsSelect") == 1)
        {
            return 10;
        }
        else if (PlayerPrefs.GetInt("shopGoods20_IsSelect") == 1)
        {
            return 11;
        }
        else if (PlayerPrefs.GetInt("shopGoods21_IsSelect") == 1)
        {
            return 12;
        }
        else
        {
            return 0;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Removes slots IsBuyList_0 to 9 first so that levels no longer in the list do not linger,
    /// then writes each positive entry under its list index.
    /// </summary>
    void save()
    {
        for(int i=0;i<10;i++)
        {
            if (PlayerPrefs.HasKey("IsBuyList_" + i))
            {
                PlayerPrefs.DeleteKey("IsBuyList_" + i);
            }
        }

        Debug.Log("IsBuyList.Count" + IsBuyList.Count);
        for (int i = 0; i < IsBuyList.Count; i++)
        {
            // Elements are boxed objects; converting through the string gives the int.
            if (int.Parse(IsBuyList[i].ToString()) > 0)
            {
                PlayerPrefs.SetInt("IsBuyList_" + i, int.Parse(IsBuyList[i].ToString()));
                Debug.Log("已存储"+ int.Parse(IsBuyList[i].ToString()));
            }
        }
 
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Rebuilds the list from slots 0 to 9, skipping absent or non-positive values.
    /// </summary>
    void load()
    {
        IsBuyList.Clear();
        Debug.Log("load内，清除后:" + IsBuyList.Count);
        for(int j=0;j<10;j++)
        {
            if (PlayerPrefs.HasKey("IsBuyList_" + j)&& PlayerPrefs.GetInt("IsBuyList_" + j)>0)
            {
                Debug.Log("load内，IsBuyList_+I:"+PlayerPrefs.GetInt("IsBuyList_" + j));
                IsBuyList.Add(PlayerPrefs.GetInt("IsBuyList_" + j));
            }
        }
        Debug.Log("load0元素========================" + IsBuyList.Count);
    }

    /// <summary>
    /// Keeps tickets valid for one calendar day, compared by day of year. The first run stores
    /// today and writes an empty list; later runs clear the list when the stored day differs, e.g.
    /// stored 45 and today 46 empties it and stores 46. save() ends with PlayerPrefs.Save, which
    /// also flushes the day key.
    /// </summary>
    private void Listtest() //每日清除购票存档
    {
        if (!PlayerPrefs.HasKey("savedateday_hk_int"))
        {
            PlayerPrefs.SetInt("savedateday_hk_int", System.DateTime.Today.DayOfYear);
            IsBuyList.Clear();//第一次来时清除
            save();
            return; //退出
        }

        if (System.DateTime.Today.DayOfYear - PlayerPrefs.GetInt("savedateday_hk_int") != 0)
        {
            IsBuyList.Clear();
            Debug.Log("昨天登过，今天第一次登，也应清空所有记录");
            PlayerPrefs.SetInt("savedateday_hk_int", System.DateTime.Today.DayOfYear);

            save();
        }
        else
        {
            Debug.Log("今天已购买过，鱼票有效，可以继续进入");
        }
    }

    public void UserButtonClick(string str)//测试功能

    {

        print("click");

    }

    /// <summary>
    /// Creates the top panel only while topHeiKeng_pos has no children, so repeated calls do not
    /// stack copies.
    /// </summary>
    public void CreateHeiKengTop()
    {
        GameObject goto_heikengTop_pos_parent = GameObject.Find("topHeiKeng_pos");
        if (goto_heikengTop_pos_parent.transform.childCount == 0)
        {
            GameObject heikengTop = GameObject.Instantiate(HeiKengTopPrefab);
            // Passing false keeps the prefab's local position and scale relative to the new
            // parent.
            heikengTop.transform.SetParent(goto_heikengTop_pos_parent.transform, false);
            heikengTop.name = "HeiKengTop";//预制体被实例化之后脱掉身上的克隆
            //先显示，然后后台刷新数组，
            bmob_convar.getHeiKengArray();
        }
        else
        {
            print("child不为0");
        }
    }


}
