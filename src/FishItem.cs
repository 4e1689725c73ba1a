/*
 * Runs the fish pond: per-species records in the fish array, slots 1 to 70, are seeded once from
 * the listinfo text, saved to PlayerPrefs and copied into the shuiChiData string, and drawn as one
 * grid item per species by ShuichiInit. A fish added through ShuiChuiButtonClick starts a growth
 * timer. ShuichiInit turns the elapsed time into slider progress and a pro-rata gold value, and
 * ButtonClick followed by SellButtonClick pays out that value and empties the slot. ButtonClick
 * must run before SellButtonClick, and ShuichiInit before ButtonClick, because the sale spends the
 * nowSelectFish* fields and unripe fish are valued by NowGetGold. Each sale stamps
 * fzb_savedatetime, and isZBTest locks the pond when the clock later reads no later than that
 * stamp.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

//FishItem是一个功能脚本，挂在模型物体上，用于处理子物体的有关操作,各个小鱼的属性，数量等等，每个小鱼都有.
public class FishItem : MonoBehaviour
{
    public GameObject shuichi_item_prefab;
    public FishingGame blvar;
    public bmob_con bmob_convar;

    /// <summary>
    /// Indexed by species number. Only slots 1 to 70 are loaded, saved and drawn, and slot 0 is
    /// never filled from storage, so a selection of 0 means "nothing chosen".
    /// </summary>
    public FishInfo[] fish = new FishInfo[100];
    /// <summary>
    /// Indexed by the same species number as fish, so an id from listinfo must stay below 99 to
    /// have a sprite.
    /// </summary>
    public Sprite[] fishSprite = new Sprite[99];

    public bool fzb_bool = false;

    public string fzb_fishitem_savetime;

    /// <summary>
    /// Running total of StoreCount over slots 1 to 70. FishLoadAll rebuilds it and
    /// ShuiChuiButtonClick raises it. It is checked against blvar.var_ShuiChiMaxCount_int to refuse
    /// new fish when the pond is full.
    /// </summary>
    public int NowAllStoreCount;

    public int[] oneHourPrice = new int[100];
    /// <summary>
    /// Set by ButtonClick to the clicked species and read by SellButtonClick. It stays 0 until a
    /// pool item has been clicked.
    /// </summary>
    private int nowSelectFishNum;
    /// <summary>
    /// Gold and diamond totals worked out by ButtonClick for the whole stock of the selected
    /// species. SellButtonClick pays them out without recomputing.
    /// </summary>
    private int nowSelectFishGold;
    private int nowSelectFishDiamond;

    /// <summary>
    /// Text form of every slot, one line per species as
    /// "id|Count|StoreCount|MaxMinute|StoreStartDate|MaxWeight|MaxWeightDate". It is built in
    /// FishSaveAll and stored under the key shuiChiData.
    /// </summary>
    public string shuiChiData;
    public System.DateTime NowDete;

    public Button shuixiangButton;

    public int num;

    //TEXT_ShuiChi=R_Box的水池里的文本显示
    public Text r_shui_gold;//text_金币
    public GameObject TextSellShuiXiang;
    public Text r_shui_diamond;//text_钻石
    public Text r_shui_maxhours;//text_小时数

    public TextAsset listinfo;

    void Start()
    {
        // Start fills every slot with a fresh FishInfo before ReadFishItemListInfo writes into
        // fish[a], so that method never meets an empty slot.
        NowDete = System.DateTime.Now;
        Debug.Log("进入FishItem，start");

        //初始化类
        for (int i = 0; i < 100; i++)
        {
            fish[i] = new FishInfo();
        }
        SetTextShuiChiMaxCount();
        ReadFishItemListInfo();
    }

    /// <summary>
    /// Returns true, and locks the pond, when a previous sale time is stored and the current clock
    /// is not later than it. Both ButtonClick and the stored timestamp from SellButtonClick depend
    /// on this check running first.
    /// </summary>
    public bool isZBTest()
    {
        if (PlayerPrefs.HasKey("fzb_savedatetime"))
        {
            //读取现在时间
            System.DateTime nowTime = System.DateTime.Now;

            //读取保存时间
            System.DateTime saveTime = System.Convert.ToDateTime(PlayerPrefs.GetString("fzb_savedatetime"));
            print("FZB时间对比：" + FZBDateDiffHour(nowTime, saveTime));

            // FZBDateDiffHour is true only when now is strictly later than the saved time. A clock
            // equal to or earlier than the last sale therefore takes this branch.
            if (FZBDateDiffHour(nowTime, saveTime) == false)
            {
                // The shared FZBLogisUpDate flag makes the remote log counter rise at most once
                // per flag reset, even if the check fails on every click.
                if (!GamesManager.Instance.FZBLogisUpDate) //如果还没有写防作弊日志，则记录加1
                {
                    print("fzbLog:" + blvar.fzbLog);
                    blvar.fzbLog = blvar.fzbLog + 1;
                    print("fzbLog:" + blvar.fzbLog);
                    blvar.bmob_convar.UpdateFZBLog();
                    GamesManager.Instance.FZBLogisUpDate = true;
                }
                // The lock is also persisted as the fishitemFZB key, so code that reads that key
                // sees the lock after a restart.
                PlayerPrefs.SetString("fishitemFZB", "true");
                blvar.open_ok_dhk("请勿作弊,已锁定，充值任意金额自动解锁，误报请联系管理员,QQ10000000");
                return true;
            }
            else
            {
                return false;
            }
        }

        else
        {
            return false;
        }
    }

    /// <summary>
    /// Writes "current/maximum" pond usage into the TextShuiChiMaxCount label. It does nothing if
    /// that object is not active in the scene.
    /// </summary>
    private void SetTextShuiChiMaxCount()
    {
        if (GameObject.Find("TextShuiChiMaxCount"))
        {
            Text ShuiChiMaxCountNum_GetText = GameObject.Find("TextShuiChiMaxCount").GetComponent<Text>();
            ShuiChiMaxCountNum_GetText.text = "总容量" + NowAllStoreCount + "/" + blvar.var_ShuiChiMaxCount_int;
        }
    }

    void Update()
    {

    }

    //水池初始化子程序
    public void ShuichiInit()
    {
        NowDete = System.DateTime.Now;
        Debug.Log("进入ShuichiInit");

        //初始化类
        for (int i = 0; i < 100; i++)
        {
            // Fresh FishInfo objects drop any MaxPrice, MaxDiamond and NowGetGold computed
            // earlier. Those values exist again only for slots that reach the growth branches
            // below.
            fish[i] = new FishInfo();
        }
        FishLoadAll(); //读取
        SetTextShuiChiMaxCount();
        //创建水池子物体
        for (int i = 1; i < 71; i++)
        {
            // These fifteen species numbers never get a grid item. ShuiChuiTextShow treats the
            // same list as not storable.
            if (i == 21 || i == 22 || i == 23 || i == 24 || i == 26 || i == 30 || i == 32 || i == 43
                || i == 44 || i == 45 || i == 46 || i == 56 || i == 57 || i == 63 || i == 69)
            {
                continue;
            }

            //初始化
            fish[i].MaxPrice = 1;

            GameObject PanelShuichi = GameObject.Find("Panel_chichi_grid");
            if (!PanelShuichi)
            {
                // Without the grid panel the method stops at the first drawable species, so no
                // items are built.
                return;
            }

            //实例化预制体
            GameObject go;
            go = Instantiate(shuichi_item_prefab);
            go.transform.parent = PanelShuichi.transform;
            go.transform.localScale = new Vector3(1f, 1f, 1f);
            // The "[i]" in the clone name is what ButtonClick later splits out to know which
            // species was clicked.
            go.name = "shuichi_item_clone[" + i + "]";

            //属性获取：鱼的名称、
            Text FishNameText = go.transform.Find("Button/Text").GetComponent<Text>();
            FishNameText.text = fish[i].Name;

            Text Textshow = go.transform.Find("Slider/Text").GetComponent<Text>();
            Text GoldShow = go.transform.Find("Texthoursgold").GetComponent<Text>();
            //增加小鱼图片显示
            Image FishImg = go.transform.Find("FishImg").GetComponent<Image>();
            FishImg.sprite = fishSprite[i];

            // Never caught and never stocked: the item is shown as a black silhouette with "???"
            // and its slider and gold text are hidden.
            if (fish[i].Count <= 0 && fish[i].StoreCount <= 0)//数量统计小于1
            {
                FishImg.color = new Color(0, 0, 0);
                FishNameText.text = "???";
                Textshow.text = "未解锁";

                //Fill Area 和 Handle Slide Area 需要隐藏
                (go.transform.Find("Slider/Fill Area")).gameObject.SetActive(false);
                (go.transform.Find("Slider/Handle Slide Area")).gameObject.SetActive(false);
                (go.transform.Find("Texthoursgold")).gameObject.SetActive(false);
            }

            // Caught before but nothing in the pond now: the slider is emptied and shown as "not
            // stocked". An empty slot's StoreStartDate is year 1, so it also fails the date test
            // below.
            if (fish[i].StoreCount <= 0 && fish[i].Count > 0)//如果水池里面数量小于1，但是统计大于0，显示以前获得过
            {
                Slider SliderChild = go.transform.Find("Slider").GetComponent<Slider>();
                SliderChild.value = 0; //0时，刚捕获鱼时的显示
                Textshow.text = "未放养";
                (go.transform.Find("Texthoursgold")).gameObject.SetActive(false);
                //去除Fill Area
                GameObject fillarea = (go.transform.Find("Slider/Fill Area")).gameObject;
                GameObject handleslidearea = (go.transform.Find("Slider/Handle Slide Area")).gameObject;
                fillarea.SetActive(false);
                handleslidearea.SetActive(false);
            }

            Text shuichi_item_CountText = go.transform.Find("Button/Text (1)").GetComponent<Text>();
            shuichi_item_CountText.text = fish[i].StoreCount.ToString() + "/" + blvar.var_ShuiChiOneMaxcount_int;

            NowDete = System.DateTime.Now;

            System.DateTime StoreTime = fish[i].StoreStartDate;
            System.DateTime StoreMaxTime = fish[i].StoreStartDate.AddMinutes(fish[i].MaxMinute); //成熟时间

            // An unset StoreStartDate (year 1, from a fresh FishInfo or a sale) lies far more than
            // 70000 days (about 191 years) from now, so only slots with a real start time enter
            // this block.
            if (DateDiffDay(System.DateTime.Now, fish[i].StoreStartDate) < 70000)
            {
                Debug.Log("时间差小于70000天，说明有存储日期");

                Slider SliderChild = go.transform.Find("Slider").GetComponent<Slider>();

                // DateTime.Compare returns 1 while the ripe time is still in the future.
                if (DateCompare(StoreMaxTime, NowDete) == 1)  //还没有成熟大于0         
                {
                    Debug.Log("养值中");
                    // Progress is the fraction of the growth time already spent. Example:
                    // MaxMinute 120 with 30 minutes left gives (120 - 30) / 120 = 0.75 on the
                    // slider.
                    double datehourdouble = (double)(fish[i].MaxMinute - DateDiffMinute(StoreMaxTime, NowDete)) / fish[i].MaxMinute;

                    Debug.Log(i + "datehourdouble@" + datehourdouble);
                    SliderChild.value = (float)datehourdouble;
                    // DateDiffMinute drops seconds and uses the absolute gap, which is safe here
                    // because this branch runs only before the ripe time.
                    int minutesLeft = DateDiffMinute(StoreMaxTime, NowDete);
                    Textshow.text = "剩余" + DateDiffHour(StoreMaxTime, NowDete);
                    Debug.Log(i + "没有成熟，剩余小时@" + DateDiffMinute(StoreMaxTime, NowDete) + "MAX成熟时间为@" + StoreMaxTime + "放养时间为" + StoreTime + "现在时间" + NowDete);

                    //金币更改
                    if (fish[i].MaxMinute == 60)
                    {
                        fish[i].MaxPrice = fish[i].Price * 5;
                    }
                    if (fish[i].MaxMinute == 120)
                    {
                        fish[i].MaxPrice = fish[i].Price * 5;
                    }
                    if (fish[i].MaxMinute == 240)
                    {
                        fish[i].MaxPrice = fish[i].Price * 5;
                    }
                    if (fish[i].MaxMinute == 480)
                    {
                        fish[i].MaxPrice = fish[i].Price * 5;
                    }
                    if (fish[i].MaxMinute == 960)
                    {
                        fish[i].MaxPrice = fish[i].Price * 5;
                        fish[i].MaxDiamond = 1;
                    }
                    if (fish[i].MaxMinute == 1440)
                    {
                        fish[i].MaxPrice = fish[i].Price * 5;
                        fish[i].MaxDiamond = 1;
                    }
                    if (fish[i].MaxMinute == 2880)
                    {
                        fish[i].MaxPrice = fish[i].Price * 5;
                        fish[i].MaxDiamond = 1;
                    }
                    if (fish[i].MaxMinute == 4320)
                    {
                        fish[i].MaxPrice = fish[i].Price * 5;
                        fish[i].MaxDiamond = 2;
                    }

                    //出售显示：水池里的养值按比例算一个现在的剩余，MaxPrice乘以已养的分钟数，再除以最大分钟数
                    fish[i].NowGetGold = fish[i].MaxPrice * (fish[i].MaxMinute - minutesLeft) / fish[i].MaxMinute;

                    GoldShow.text = (fish[i].NowGetGold * fish[i].StoreCount).ToString();
                }

                // Compare returns -1 or 0 once now has reached or passed the ripe time.
                if (DateCompare(StoreMaxTime, NowDete) == -1 || DateCompare(StoreMaxTime, NowDete) == 0)//满足条件，即已经成熟
                {
                    GameObject ShuiChiItem1 = GameObject.Find("shuichi_item_clone[1]"); //成长显示提示最上方
                    if (GameObject.Find("shuichi_item_clone[1]"))
                    {
                        // Ripe items take the sibling slot of clone[1], which moves them to the
                        // top of the grid.
                        go.transform.SetSiblingIndex(ShuiChiItem1.transform.GetSiblingIndex());
                        print("改变位置到最上方:" + ShuiChiItem1.transform.GetSiblingIndex());
                    }


                    Debug.Log("成熟了");
                    Textshow.text = "成长已满";
                    SliderChild.value = 1;

                    Image goimage = go.transform.Find("Slider/Fill Area/Fill").GetComponent<Image>();
                    // An orange fill marks a full-grown slider.
                    goimage.color = new Color(1f, 170f / 255, 0);

                    //金币更改
                    if (fish[i].MaxMinute == 60)
                    {
                        fish[i].MaxPrice = fish[i].Price * 5;
                    }
                    if (fish[i].MaxMinute == 120)
                    {
                        fish[i].MaxPrice = fish[i].Price * 5;
                    }
                    if (fish[i].MaxMinute == 240)
                    {
                        fish[i].MaxPrice = fish[i].Price * 5;
                    }
                    if (fish[i].MaxMinute == 480)
                    {
                        fish[i].MaxPrice = fish[i].Price * 5;
                    }
                    if (fish[i].MaxMinute == 960)
                    {
                        fish[i].MaxPrice = fish[i].Price * 5;
                        fish[i].MaxDiamond = 1;
                    }
                    if (fish[i].MaxMinute == 1440)
                    {
                        fish[i].MaxPrice = fish[i].Price * 5;
                        fish[i].MaxDiamond = 1;
                    }
                    if (fish[i].MaxMinute == 2880)
                    {
                        fish[i].MaxPrice = fish[i].Price * 5;
                        fish[i].MaxDiamond = 1;
                    }
                    if (fish[i].MaxMinute == 4320)
                    {
                        fish[i].MaxPrice = fish[i].Price * 5;
                        fish[i].MaxDiamond = 2;
                    }

                    Text GoldShowDiamond = go.transform.Find("Texthoursdiamond").GetComponent<Text>();

                    // Only growth times of 960 minutes or more carry diamonds, so only they show
                    // the diamond text, with MaxDiamond times the stocked count.
                    if (fish[i].MaxMinute == 960 || fish[i].MaxMinute == 1440 || fish[i].MaxMinute == 2880 || fish[i].MaxMinute == 4320)
                    {
                        GoldShow.text = (fish[i].MaxPrice * fish[i].StoreCount).ToString();
                        (go.transform.Find("Texthoursdiamond")).gameObject.SetActive(true);
                        GoldShowDiamond.text = (fish[i].MaxDiamond * fish[i].StoreCount).ToString();
                    }
                    else
                    {
                        GoldShow.text = (fish[i].MaxPrice * fish[i].StoreCount).ToString();
                    }
                }
            }
        }

    }

    /// <summary>
    /// Writes each of slots 1 to 70 both as separate PlayerPrefs keys and as one line of
    /// shuiChiData, then flushes to disk. Name and Price are not written here; they come only from
    /// ReadFishItemListInfo.
    /// </summary>
    public void FishSaveAll()
    {
        Debug.Log("进入FishItem,FishSaveAll()子程");
        // Setting the field to null lets the first "+=" start from an empty string, because
        // concatenating with null in C# yields just the other text.
        shuiChiData = null;
        for (int i = 1; i < 71; i++)
        {
            PlayerPrefs.SetInt("fish[" + i + "].Count", fish[i].Count);
            PlayerPrefs.SetInt("fish[" + i + "].StoreCount", fish[i].StoreCount);
            PlayerPrefs.SetInt("fish[" + i + "].MaxMinute", fish[i].MaxMinute);
            PlayerPrefs.SetString("fish[" + i + "].StoreStartDate", fish[i].StoreStartDate.ToString("yyyy-MM-dd HH:mm:ss"));

            PlayerPrefs.SetInt("fish[" + i + "].MaxWeight", fish[i].MaxWeight);
            PlayerPrefs.SetString("fish[" + i + "].MaxWeightDate", fish[i].MaxWeightDate.ToString("yyyy-MM-dd HH:mm:ss"));

            shuiChiData += i + "|" + fish[i].Count + "|" + fish[i].StoreCount + "|" + fish[i].MaxMinute + "|" + fish[i].StoreStartDate.ToString("yyyy-MM-dd HH:mm:ss") + "|" + fish[i].MaxWeight + "|" + fish[i].MaxWeightDate.ToString("yyyy-MM-dd HH:mm:ss") + '\n';
        }
        PlayerPrefs.SetString("shuiChiData", shuiChiData);
        PlayerPrefs.Save();

        Debug.Log("shuiChiData存储后@" + shuiChiData);
    }

    /// <summary>
    /// Reloads slots 1 to 70 from the per-field PlayerPrefs keys and recounts NowAllStoreCount from
    /// zero. Missing int keys read as 0 and missing string keys as empty text.
    /// </summary>
    public void FishLoadAll()
    {
        Debug.Log("进入FishLoadAll");

        num = 0;
        NowAllStoreCount = 0;

        shuiChiData = PlayerPrefs.GetString("shuiChiData");
        //1|0|0|60|2014 -10 - 18 14:43:34[换行]2|0|0|60|2014 - 10 -18 14:43:34[换行]3|0|0|60|2014 - 10 - 18 14:43:34[换行]
        for (int i = 1; i < 71; i++)
        {
            fish[i].Count = PlayerPrefs.GetInt("fish[" + i + "].Count");
            fish[i].StoreCount = PlayerPrefs.GetInt("fish[" + i + "].StoreCount");
            NowAllStoreCount += fish[i].StoreCount;

            fish[i].MaxWeight = PlayerPrefs.GetInt("fish[" + i + "].MaxWeight");
            // Dates are parsed only when a key exists. Otherwise the slot keeps the default date
            // of the fresh FishInfo made just before this call.
            if (PlayerPrefs.HasKey("fish[" + i + "].StoreStartDate"))
            {
                fish[i].StoreStartDate = System.Convert.ToDateTime(PlayerPrefs.GetString("fish[" + i + "].StoreStartDate"));
            }
            if (PlayerPrefs.HasKey("fish[" + i + "].MaxWeightDate"))
            {
                fish[i].MaxWeightDate = System.Convert.ToDateTime(PlayerPrefs.GetString("fish[" + i + "].MaxWeightDate"));
            }

            fish[i].MaxMinute = PlayerPrefs.GetInt("fish[" + i + "].MaxMinute");
            // Price and Name are read from the keys seeded by ReadFishItemListInfo, and the
            // MaxPrice values in ShuichiInit are computed from this Price.
            fish[i].Price = PlayerPrefs.GetInt("fish[" + i + "].Price");
            fish[i].Name = PlayerPrefs.GetString("fish[" + i + "].Name");
        }
    }

    //将两个日期时间相减进行
    private string DateDiff(DateTime DateTime1, DateTime DateTime2)
    {
        // Duration() makes every helper below return the absolute gap, so argument order does not
        // change the result.
        TimeSpan ts = DateTime1.Subtract(DateTime2).Duration();
        return ts.Days.ToString() + "天" + ts.Hours.ToString() + "小时" + ts.Minutes.ToString() + "分";
    }

    private int DateDiffDay(DateTime DateTime1, DateTime DateTime2)
    {
        TimeSpan ts = DateTime1.Subtract(DateTime2).Duration();
        return ts.Days;
    }

    private string DateDiffHour(DateTime DateTime1, DateTime DateTime2)
    {
        TimeSpan ts = DateTime1.Subtract(DateTime2).Duration();
        // Whole days are folded into hours. Example: a gap of 1 day 3 hours 5 minutes gives
        // "27小时5分".
        return (ts.Days * 24 + ts.Hours).ToString() + "小时" + ts.Minutes.ToString() + "分";
    }

    /// <summary>
    /// Strict "later than" test used by isZBTest. Equal times count as false.
    /// </summary>
    public bool FZBDateDiffHour(DateTime DateTime1, DateTime DateTime2)
    {
        if (DateTime1 > DateTime2)
        {
            print("DateTime1>DateTime2");
            return true;
        }
        else
        {
            print("DateTime1<DateTime2");
            return false;
        }
    }

    private int DateDiffMinute(DateTime DateTime1, DateTime DateTime2)
    {
        TimeSpan ts = DateTime1.Subtract(DateTime2).Duration();
        // Total minutes of the absolute gap with seconds dropped. Example: 2 hours 10 minutes 50
        // seconds gives 130.
        return ts.Days * 24 * 60 + ts.Hours * 60 + ts.Minutes;
    }
    private int DateCompare(DateTime DateTime1, DateTime DateTime2)
    {
        return DateTime.Compare(DateTime1, DateTime2);
    }

    /// <summary>
    /// Opens the sale dialog for the clicked grid item. str carries the clone name, and the dialog
    /// figures depend on MaxPrice and NowGetGold as ShuichiInit last left them.
    /// </summary>
    public void ButtonClick(string str)
    {
        //点击触发水池按钮
        if (isZBTest())
        {
            return;
        }

        Debug.Log("水箱BUTTON点击@" + str);

        // Splitting "shuichi_item_clone[12]" on the brackets gives ["shuichi_item_clone", "12"],
        // so element 1 is the species number.
        string[] sArray = str.Split(new string[] { "[", "]" }, System.StringSplitOptions.RemoveEmptyEntries);//fishName[2]

        int int_i = int.Parse(sArray[1]);
        Debug.Log("int.Parse(sArray[1])" + int_i + fish[int_i].StoreCount);
        // The selection is recorded before the stock check, so clicking an empty item still
        // replaces the previous choice while leaving the gold and diamond totals from the last
        // opened dialog.
        nowSelectFishNum = int_i;

        //如果没有鱼，则返回，
        if (fish[int_i].StoreCount <= 0)
        {
            Debug.Log("未解锁或未捕获");
            return;
        }

        //在父物体R_box下面找到水池
        GameObject shuichiTest = GameObject.Find("shuxiangall");
        shuichiTest.transform.Find("chuichimessagebox").gameObject.SetActive(true);

        //根据编号，修改图片
        Image shuichi_FishImage = shuichiTest.transform.Find("chuichimessagebox/Image/fishImage").GetComponent<Image>();
        shuichi_FishImage.sprite = fishSprite[int_i];

        //修改各种文本属性
        Text TextName = shuichiTest.transform.Find("chuichimessagebox/Image/Text (4)/TextName").gameObject.GetComponent<Text>();
        TextName.text = fish[int_i].Name + "×" + fish[int_i].StoreCount;
        Text TextDate = shuichiTest.transform.Find("chuichimessagebox/Image/Text (2)/TextDate").gameObject.GetComponent<Text>();
        TextDate.text = fish[int_i].StoreStartDate.ToString("yyyy-MM-dd HH:mm");
        Text TextGoldDiamond = shuichiTest.transform.Find("chuichimessagebox/Image/Text (7)/TextGoldDiamond").gameObject.GetComponent<Text>();
        TextGoldDiamond.text = (fish[int_i].MaxPrice) + "金币 ×" + fish[int_i].StoreCount;//满值获得金币
        // Integer division per minute. Example: MaxPrice 300 over 120 minutes gives 2, with the
        // remainder dropped.
        fish[int_i].OneHourPrice = fish[int_i].MaxPrice / fish[int_i].MaxMinute;
        Text Texthours = shuichiTest.transform.Find("chuichimessagebox/Image/Text (3)/TextHour").gameObject.GetComponent<Text>();
        Texthours.text = fish[int_i].OneHourPrice + "金币/分钟×" + fish[int_i].StoreCount;
        Text Textjbj = shuichiTest.transform.Find("chuichimessagebox/Image/Text (5)/Textjbj").gameObject.GetComponent<Text>();
        Textjbj.text = fish[int_i].Price.ToString();
        Text Textczsj = shuichiTest.transform.Find("chuichimessagebox/Image/Text (8)/Textczsj").gameObject.GetComponent<Text>();
        Textczsj.text = (fish[int_i].MaxMinute / 60).ToString() + "小时";
        Text Textdqts = shuichiTest.transform.Find("chuichimessagebox/Image/Text (9)/Textdqts").gameObject.GetComponent<Text>();
        Textdqts.text = fish[int_i].Count + "条";
        Text Textdwzz = shuichiTest.transform.Find("chuichimessagebox/Image/Text (6)/Textdwzz").gameObject.GetComponent<Text>();
        Textdwzz.text = fish[int_i].MaxWeight + "克";


        // Diamond extras mirror the rule in ShuichiInit: 1 per fish for 960, 1440 and 2880
        // minutes, 2 per fish for 4320.
        if (fish[int_i].MaxMinute == 960)
        {
            TextGoldDiamond.text = TextGoldDiamond.text + "  " + 1 * fish[int_i].StoreCount + "钻石";
        }
        if (fish[int_i].MaxMinute == 1440)
        {
            TextGoldDiamond.text = TextGoldDiamond.text + "  " + 1 * fish[int_i].StoreCount + "钻石";
        }
        if (fish[int_i].MaxMinute == 2880)
        {
            TextGoldDiamond.text = TextGoldDiamond.text + "  " + 1 * fish[int_i].StoreCount + "钻石";
        }
        if (fish[int_i].MaxMinute == 4320)
        {
            TextGoldDiamond.text = TextGoldDiamond.text + "  " + 2 * fish[int_i].StoreCount + "钻石";
        }

        Text TextTs = shuichiTest.transform.Find("chuichimessagebox/Image/TextTs").gameObject.GetComponent<Text>();
        Text Textgoldbox = shuichiTest.transform.Find("chuichimessagebox/Image/Texthoursgoldbox").gameObject.GetComponent<Text>();
        Text Texthoursdiamond = shuichiTest.transform.Find("chuichimessagebox/Image/Texthoursdiamond").gameObject.GetComponent<Text>();
        System.DateTime StoreMaxTime = fish[int_i].StoreStartDate.AddMinutes(fish[int_i].MaxMinute);

        Debug.Log("StoreStartDateMax@" + StoreMaxTime + "now@" + System.DateTime.Now + "fish[i].StoreStartDate@" + fish[int_i].StoreStartDate);

        // Diamonds are reset so an unripe sale pays none, even when the previous dialog was for a
        // ripe diamond fish.
        nowSelectFishDiamond = 0;

        if (DateCompare(StoreMaxTime, System.DateTime.Now) > 0) //大于0，成熟时间还没到
        {
            TextTs.text = "成长值未满，确定售出吗？";
            //计算按比例计算金币

            Textgoldbox.text = (fish[int_i].NowGetGold * fish[int_i].StoreCount).ToString();
            // Unripe fish are sold at the pro-rata NowGetGold from ShuichiInit times the stocked
            // count.
            nowSelectFishGold = fish[int_i].NowGetGold * fish[int_i].StoreCount;
            (shuichiTest.transform.Find("chuichimessagebox/Image/Texthoursdiamond")).gameObject.SetActive(false);
        }

        else if (DateCompare(StoreMaxTime, System.DateTime.Now) <= 0)
        {
            TextTs.text = "恭喜！成长已满,出售获得：";

            Textgoldbox.text = (fish[int_i].MaxPrice * fish[int_i].StoreCount).ToString();
            (shuichiTest.transform.Find("chuichimessagebox/Image/Texthoursdiamond")).gameObject.SetActive(false);
            // Only growth times of 960 minutes or more pay diamonds when ripe.
            if (fish[int_i].MaxMinute >= 960)
            {
                (shuichiTest.transform.Find("chuichimessagebox/Image/Texthoursdiamond")).gameObject.SetActive(true);
                Texthoursdiamond.text = (fish[int_i].MaxDiamond * fish[int_i].StoreCount).ToString();
                nowSelectFishDiamond = fish[int_i].MaxDiamond * fish[int_i].StoreCount;
            }
            nowSelectFishGold = fish[int_i].MaxPrice * fish[int_i].StoreCount;
        }
    }


    /// <summary>
    /// Completes the sale chosen in ButtonClick. It clears the slot, pays gold and diamonds through
    /// blvar, saves, rebuilds the grid and stamps the sale time that isZBTest compares against.
    /// </summary>
    public void SellButtonClick()
    {
        int selectedFish = nowSelectFishNum;
        // 0 is never a real species, so it means no item has been opened since this component was
        // loaded.
        if (selectedFish == 0)
        {
            blvar.open_xxk_piao2("资料载入出错，请检查网络，并重新打开水池");
            return;
        }
        //检查，防作弊功能
        if (!bmob_convar.isNetAndLoginGood())
        {
            return;
        }

        fish[selectedFish].StoreCount = 0;
        // Setting the start back to year 1 marks the slot as having no timer, which the 70000-day
        // tests in ShuichiInit and ShuiChuiButtonClick rely on.
        fish[selectedFish].StoreStartDate = System.Convert.ToDateTime("0001-01-01 00:00:00");

        if (GameObject.Find("chuichimessagebox"))
        {
            GameObject.Find("chuichimessagebox").SetActive(false);
        }

        blvar.addGold(nowSelectFishGold);
        Debug.Log("金币售出了" + nowSelectFishGold);
        blvar.addDiamond(nowSelectFishDiamond);
        blvar.SaveAll();
        blvar.RefreshData();

        FishSaveAll();
        // Old items are removed before ShuichiInit creates new ones, so the grid does not show
        // each species twice.
        DestroyFishChildItem();//删除Panel_chichi_grid里面的物体
        ShuichiInit();
        //fzb，存储时间
        bmob_convar.UpdateGame();
        blvar.open_xxk_piao2("出售成功！");
        System.DateTime fzb_nowTime = System.DateTime.Now;
        // This stamp is the reference time for isZBTest. A later clock reading at or before it
        // locks the pond.
        PlayerPrefs.SetString("fzb_savedatetime", fzb_nowTime.ToString("yyyy-MM-dd HH:mm:ss"));
        PlayerPrefs.Save();

        Umeng.GA.Bonus((double)nowSelectFishDiamond / 100, Umeng.GA.BonusSource.Source7);

    }

    public void CloseButtonClick()
    {

    }
    /// <summary>
    /// Removes every grid item. Destroy takes effect at the end of the frame, so childCount stays
    /// the same during the loop and every child is reached.
    /// </summary>
    public void DestroyFishChildItem()
    {
        GameObject PanelShuichi = GameObject.Find("Panel_chichi_grid");

        for (int i = 0; i < PanelShuichi.transform.childCount; i++)
        {
            GameObject childGameObject = PanelShuichi.transform.GetChild(i).gameObject;
            Destroy(childGameObject);
        }
    }
    /// <summary>
    /// Same clearing as DestroyFishChildItem, but it skips missing objects and then hides the
    /// shuichi_pos panel.
    /// </summary>
    public void CloseShuichi_pos()
    {
        if (GameObject.Find("Panel_chichi_grid"))
        {
            GameObject PanelShuichi = GameObject.Find("Panel_chichi_grid");

            for (int i = 0; i < PanelShuichi.transform.childCount; i++)
            {
                GameObject childGameObject = PanelShuichi.transform.GetChild(i).gameObject;
                Destroy(childGameObject);
            }
        }
        if (GameObject.Find("shuichi_pos"))
        {
            GameObject.Find("shuichi_pos").SetActive(false);
        }
    }

    //更新水池小鱼的显示，判断水池按钮是否可用
    public void ShuiChuiTextShow()
    {
        // Clears the shared GamesManager flag each time the texts are refreshed.
        GamesManager.Instance.AgainFishObjBool = false;

        int i = blvar.fishInitIsNum;
        Debug.Log("进入ShuiChuiTextShow，当前I=" + i);
        Debug.Log("fish[i].Price@" + fish[i].Price);
        Debug.Log("fish[i].MaxMinute@" + fish[i].MaxMinute);

        // Same value table as ShuichiInit. For any other growth time, MaxPrice and MaxDiamond keep
        // whatever this slot already held.
        if (fish[i].MaxMinute == 60)
        {
            fish[i].MaxPrice = fish[i].Price * 5;
        }
        if (fish[i].MaxMinute == 120)
        {
            fish[i].MaxPrice = fish[i].Price * 5;
        }
        if (fish[i].MaxMinute == 240)
        {
            fish[i].MaxPrice = fish[i].Price * 5;
        }
        if (fish[i].MaxMinute == 480)
        {
            fish[i].MaxPrice = fish[i].Price * 5;
        }
        if (fish[i].MaxMinute == 960)
        {
            fish[i].MaxPrice = fish[i].Price * 5;
            fish[i].MaxDiamond = 1;
        }
        if (fish[i].MaxMinute == 1440)
        {
            fish[i].MaxPrice = fish[i].Price * 5;
            fish[i].MaxDiamond = 1;
        }
        if (fish[i].MaxMinute == 2880)
        {
            fish[i].MaxPrice = fish[i].Price * 5;
            fish[i].MaxDiamond = 1;
        }
        if (fish[i].MaxMinute == 4320)
        {
            fish[i].MaxPrice = fish[i].Price * 5;
            fish[i].MaxDiamond = 2;
        }
        Debug.Log("fish[i].MaxPrice@" + fish[i].MaxPrice);

        // Excluded species show zero reward.
        if (i == 21 || i == 22 || i == 23 || i == 24 || i == 26 || i == 30 || i == 32 || i == 43
            || i == 44 || i == 45 || i == 46 || i == 56 || i == 57 || i == 63 || i == 69)
        {
            r_shui_gold.text = (0).ToString();
            r_shui_diamond.text = (0).ToString();
            // Integer hours. Example: 90 minutes shows "/1时".
            r_shui_maxhours.text = "/" + (fish[i].MaxMinute / 60).ToString() + "时";
        }
        else
        {
            r_shui_gold.text = fish[i].MaxPrice.ToString();
            r_shui_maxhours.text = "/" + (fish[i].MaxMinute / 60).ToString() + "时";
            if (fish[i].MaxDiamond > 0)
            {
                r_shui_diamond.gameObject.SetActive(true);
                r_shui_diamond.text = "+" + fish[i].MaxDiamond.ToString();
            }
            else if (r_shui_diamond)
            {
                r_shui_diamond.gameObject.SetActive(false);
            }
        }


        // Number 73 is refused here even though it has no pond slot. When the pond is full, the
        // method returns early, so the per-species check below does not run.
        if (i == 21 || i == 22 || i == 23 || i == 24 || i == 26 || i == 30 || i == 32 || i == 43
            || i == 44 || i == 45 || i == 46 || i == 56 || i == 57 || i == 63 || i == 69 || i == 73
            || NowAllStoreCount >= blvar.var_ShuiChiMaxCount_int)
        {
            shuixiangButton.interactable = false;
            return;
        }
        else
        {
            // At level 120 or above, this code never enables the button, so it keeps its previous
            // state.
            if (GamesManager.Instance.NowLevel < 120)
            {
                shuixiangButton.interactable = true;
            }
        }


        // Also blocks the button once this species has reached the per-species cap
        // blvar.var_ShuiChiOneMaxcount_int.
        if (NowAllStoreCount >= blvar.var_ShuiChiMaxCount_int || fish[i].StoreCount >= blvar.var_ShuiChiOneMaxcount_int)
        {
            shuixiangButton.interactable = false;
        }
        else
        {
            if (GamesManager.Instance.NowLevel < 120)
            {
                shuixiangButton.interactable = true;
            }
        }


    }
    /// <summary>
    /// Puts the current catch into the pond: it raises the caught and stocked counts, starts the
    /// growth timer for an empty slot, updates the weight record and saves.
    /// </summary>
    public void ShuiChuiButtonClick()
    {
        Debug.Log("R_BOX里的水池被点击子程，blvar.fishInitIsNum@" + blvar.fishInitIsNum);

        // The button is disabled first, so repeated clicks cannot add the same catch twice.
        // ShuiChuiTextShow enables it again for the next fish.
        shuixiangButton.interactable = false;

        if (NowAllStoreCount >= blvar.var_ShuiChiMaxCount_int)
        {
            blvar.open_xxk_piao2("水池已满");
            return;
        }
        // fishInitIsNum 0 means there is no current catch, so nothing is stored.
        if (blvar.fishInitIsNum != 0)
        {
            //点击以后，将水池的值增加1
            int i = blvar.fishInitIsNum;
            Debug.Log(" 进入if (blvar.fishInitIsNum != 0),i@" + i);
            fish[i].Count = fish[i].Count + 1;
            NowAllStoreCount = NowAllStoreCount + 1;
            fish[i].StoreCount = fish[i].StoreCount + 1;

            // A slot that already holds fish keeps its original start time, so extra fish join the
            // running timer rather than restarting it.
            if (fish[i].StoreCount < 1 || DateDiffDay(System.DateTime.Now, fish[i].StoreStartDate) > 70000)
            {
                Debug.Log("数量小于1，或相隔天数超过70000");
                fish[i].StoreStartDate = System.DateTime.Now;//如果是捕获鱼中
            }

            // Keeps the heaviest catch per species and its date, written straight to PlayerPrefs
            // as well.
            if (blvar.var_WinFishWeight_int > fish[i].MaxWeight)
            {
                fish[i].MaxWeight = blvar.var_WinFishWeight_int;
                fish[i].MaxWeightDate = System.DateTime.Now;
                //防止木有触发savall
                PlayerPrefs.SetInt("fish[" + i.ToString() + "].MaxWeight", fish[i].MaxWeight);
                PlayerPrefs.SetString("fish[" + i.ToString() + "].MaxWeightDate", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }

            PlayerPrefs.SetInt("fish[" + i.ToString() + "].Count", fish[i].Count);
            PlayerPrefs.SetInt("fish[" + i.ToString() + "].StoreCount", fish[i].StoreCount);
            // FishSaveAll right after rewrites this key from fish[i].StoreStartDate, so the saved
            // start is the in-memory timer, not this Now value.
            PlayerPrefs.SetString("fish[" + i.ToString() + "].StoreStartDate", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            FishSaveAll();
            bmob_convar.UpdateGame();
        }
    }

    /// <summary>
    /// Seeds Name, Price and MaxMinute from the listinfo asset on first run only. The fish[1].Count
    /// key is written by every FishSaveAll, so once any save exists the asset is skipped.
    /// </summary>
    private void ReadFishItemListInfo()
    {
        if (PlayerPrefs.HasKey("fish[1].Count"))
        {
            Debug.Log("如果有存档，存在则不覆盖==============================");
            return;
        }
        Debug.Log("进入ReadFishItemListInfo子程序");

        //格式："1|鲫鱼|60|120[换行]2|白条|60|120[换行]"（编号|名字|价格|成熟分钟）
        string[] itemStrArray = listinfo.ToString().Split('\n');
        Debug.Log("itemStrArray@" + itemStrArray);
        foreach (string itemStr in itemStrArray)
        {
            string[] strArray = itemStr.Split('|');
            int a = int.Parse(strArray[0]);
            fish[a].Name = strArray[1];
            fish[a].Price = int.Parse(strArray[2]);
            fish[a].MaxMinute = int.Parse(strArray[3]);


            PlayerPrefs.SetString("fish[" + a.ToString() + "].Name", fish[a].Name);
            PlayerPrefs.SetInt("fish[" + a.ToString() + "].Price", fish[a].Price);
            PlayerPrefs.SetInt("fish[" + a.ToString() + "].MaxMinute", fish[a].MaxMinute);
            PlayerPrefs.Save();
        }
    }

    public void ShuiChiCountTest()
    {
    }
}
