/*
 * Handles diamond purchases through a native Android payment class, and VIP reward claims based on
 * cumulative spend. A purchase starts with setvar_number_string or buy, which map a product id to
 * a label, price and diamond count. pay then sends these to the native class along with this
 * object's name. The result comes back as a string to the private PayCallback, Succeed or Fail
 * methods. Succeed credits the diamonds and adds the price to blvar.vipAllBuyMoney. VIP claim
 * flags live in the vip array and are persisted as a "0=x|1=x|2=x|3=x|4=x" string under the
 * PlayerPrefs key vipinfo. ReadVipInit loads them and refreshes the buttons, Vipbuy claims a tier,
 * and vipsave writes the flags back.
 */
using UnityEngine;
using UnityEngine.UI;

public class bmobpay_old : MonoBehaviour
{
    public PlayMakerFSM behaviorShowOkBox;
    /// <summary>
    /// Created by initPay. pay, query and installWXPlugin all call through it, so initPay must run
    /// before any of them.
    /// </summary>
    private AndroidJavaClass BmobPayClass;

    private bool isAndroid;
    private string payInfo;
    /// <summary>
    /// Post-incremented on each pay or query call, so the first request after initPay uses 100 and
    /// the next uses 101.
    /// </summary>
    private int requestCode;
    private string orderId;

    /// <summary>
    /// Describes the current order and is filled in by dingdanxx or buy. When the result arrives,
    /// var_num_int is the diamond count credited and var_money_double is the price added to
    /// cumulative spend.
    /// </summary>
    public bool var_Succeed_bool; 
    public string var_number_string; 
    public string var_huobi_string; 
    public int var_num_int;
    public double var_money_double;

    public FishingGame blvar;
    public bmob_con bmob_convar;
    public yushibuff yushibuffvar;
    /// <summary>
    /// Claim flags per VIP tier, indexed 0 to 4, where 1 means claimed. Indices 1 to 4 are the
    /// tiers handled by Vipbuy.
    /// </summary>
    public int[] vip = new int[5];

    // Use this for initialization
    void Start()
    {
        isAndroid = false;
        isAndroid = true;
        // Native payment is initialised only when LoginPaySwitch is 1; VIP data is read in either
        // case.
        if (PlayerPrefs.GetInt("LoginPaySwitch") == 1)
        {
            if (!isAndroid)
            {
                payInfo = "不是Android平台，无法使用Android支付sdk";
                return;
            }

            payInfo = "支付结果显示在这里:";

            initPay();
        }
        ReadVipInit();
    }

    /// <summary>
    /// On success this credits var_num_int diamonds taken from the order fields, so those fields
    /// must still describe the paid product when Succeed runs. On failure it shows the failure
    /// dialog under PanelPay.
    /// </summary>
    void ShowOkBox()
    {
        if (var_Succeed_bool)
        {
            blvar.adddiamendPay(var_num_int);
            bmob_convar.UpdateGame();
        }
        else
        {
            GameObject pan = GameObject.Find("PanelPay").transform.Find("dhk_ok_pay").gameObject;
            pan.SetActive(true);
            GameObject.Find("OkDhkTextshop").GetComponent<Text>().text = "支付失败,请重试";
        }

    }

    public void setvar_number_string(string str)
    {
        var_number_string = str;
        dingdanxx();
    }


    /// <summary>
    /// Product ids map to a price and a diamond count: diamond1 is 6 for 18, diamond2 is 12 for 38,
    /// diamond3 is 30 for 98, diamond4 is 68 for 230, and diamond5 is 198 for 690. An unknown id
    /// matches no branch and leaves the previous order values in place.
    /// </summary>
    public void dingdanxx()
    {
        if (var_number_string == "diamond1")
        {
            var_huobi_string = "钻石×18";
            var_money_double = 6;
            var_num_int = 18;
        }
        if (var_number_string == "diamond2")
        {
            var_huobi_string = "钻石×38";
            var_money_double = 12;
            var_num_int = 38;
        }
        if (var_number_string == "diamond3")
        {
            var_huobi_string = "钻石×98";
            var_money_double = 30;
            var_num_int = 98;
        }
        if (var_number_string == "diamond4")
        {
            var_huobi_string = "钻石×230";
            var_money_double = 68;
            var_num_int = 230;
        }
        if (var_number_string == "diamond5")
        {
            var_huobi_string = "钻石×690";
            var_money_double = 198;
            var_num_int = 690;
        }
        
        // The order summary is written only if a dhk_pay_text object is active in the scene.
        if (GameObject.Find("dhk_pay_text"))
        {
            GameObject.Find("dhk_pay_text").GetComponent<Text>().text = "订单金额: ￥" + var_money_double + "    商品"+":  " + var_huobi_string;
        }
    }

    public void buy()
    {
         Debug.Log("进入BUY");

         // Hides the payment-method dialog if it is showing, repeats the product mapping used by
         // dingdanxx, then starts payment.
         if (GameObject.Find("dhk_pay_zfborwx"))
         {
             GameObject.Find("dhk_pay_zfborwx").SetActive(false);
         }

         if (var_number_string == "diamond1")
         {
             var_huobi_string = "钻石×18";
             var_money_double = 6;
             var_num_int = 18;
         }
         if (var_number_string == "diamond2")
         {
             var_huobi_string = "钻石×38";
             var_money_double = 12;
             var_num_int = 38;
         }
         if (var_number_string == "diamond3")
         {
             var_huobi_string = "钻石×98";
             var_money_double = 30;
             var_num_int = 98;
         }
         if (var_number_string == "diamond4")
         {
             var_huobi_string = "钻石×230";
             var_money_double = 68;
             var_num_int = 230;
         }
         if (var_number_string == "diamond5")
         {
             var_huobi_string = "钻石×690";
             var_money_double = 198;
             var_num_int = 690;
         }
        pay();
    }


    public void initPay()
    {
        if (isAndroid)
        {
            requestCode = 100;
            BmobPayClass = new AndroidJavaClass("c.b.Unity");
            BmobPayClass.CallStatic("init", "YOUR_BMOB_APP_ID");
        }
    }
    public void payForProduct() { }
    public void pay()
    {
        if (!isAndroid)
        {
            payInfo = "不是Android平台，无法使用Android支付sdk";
            return;
        }
        // The arguments are the product label; a detail string joining the label, the stored
        // user_string, the local version, level, fish count, diamonds and a timestamp; the price;
        // a false flag; this object's name; and the next request code.
        BmobPayClass.CallStatic("pay", null, var_huobi_string, var_huobi_string + "," + PlayerPrefs.GetString("user_string") + "," + bmob_convar.VersionLocal + "-等:" + blvar.var_level_num + "-条:" + blvar.var_fishnum_int + "-钻:" + blvar.var_diamond_int + "-时" + (System.DateTime.Now).ToString("yyyy-MM-dd HH-mm-ss"), var_money_double, false, gameObject.name, requestCode++);
    }
    private void query()
    {
        if (!isAndroid)
        {
            payInfo = "不是Android平台，无法使用Android支付sdk";
            return;
        }
        // Sends a status query for orderId, using the same reply target and request counter as
        // pay.
        BmobPayClass.CallStatic("query", null, orderId, gameObject.name, requestCode++);
    }

    private void PayCallback(string info)
    {
        // Appends each native reply to payInfo as a new line.
        payInfo = payInfo + "\n" + info;
        orderId = "xxxxx";

    }

    private void Succeed(string info)
    {
        var_Succeed_bool = true;
        ShowOkBox();
        payInfo += "\n支付／查询成功";
        // The cast truncates the price to whole units, so diamond3 adds 30. The running total is
        // saved at once, and ReadVipInit re-reads the VIP state so the displayed total updates.
        blvar.vipAllBuyMoney += (int)var_money_double;
        PlayerPrefs.SetInt("vipAllBuyMoney", blvar.vipAllBuyMoney);
        PlayerPrefs.Save();
        ReadVipInit();
        blvar.RefreshData();
        bmob_convar.UpdateGame();
    }

    private void Fail(string info)
    {
        var_Succeed_bool = false;
        Debug.Log(info);
   
        payInfo += "\n支付／查询失败";
        // Splitting on code": and ,"callback leaves the error code as element 1. For example,
        // {"code":-3,"callback":...} yields {", then -3, then ":...}. Code -3 opens the
        // plugin-install dialog unless that dialog is already active.
        string[] reStrArr = info.Split(new string[] { "code\":" ,",\"callback"  }, System.StringSplitOptions.RemoveEmptyEntries);
        if (reStrArr[1] == "-3")
        {
            if (!GameObject.Find("dhk_ok_installWXPlugin"))
            {
                GameObject pan = GameObject.Find("Canvas").transform.Find("pay_pos/Canvas_pay/dhk_ok_installWXPlugin").gameObject;
                pan.SetActive(true);
            }
        }
    }
    public void installWXPlugin()
    {
        // Asks the native class to install the bp_wx.db plugin, then hides the install dialog if
        // it is active.
        BmobPayClass.CallStatic("installPlugin", "bp_wx.db");
        if (GameObject.Find("dhk_ok_installWXPlugin"))
        {
            GameObject.Find("dhk_ok_installWXPlugin").SetActive(false);
        }
    }

    public void ReadVipInit()
    {
        Debug.Log("进入ReadVipInit，当前vipAllBuyMoney@" + blvar.vipAllBuyMoney );

        // A missing or empty vipinfo value is treated as all five tiers unclaimed.
        if (PlayerPrefs.HasKey("vipinfo"))
        {
            blvar.vipinfo = PlayerPrefs.GetString("vipinfo");

            if (blvar.vipinfo == string.Empty)
            {
                blvar.vipinfo = "0=0|1=0|2=0|3=0|4=0";
            }
            Debug.Log("vipinfo存在，开始读取@" + blvar.vipinfo);
        }
        else
        {
            blvar.vipinfo = "0=0|1=0|2=0|3=0|4=0";
        }
        // Each key=value pair writes vip[key] = value. For example, 0=0|1=1|2=0|3=0|4=0 sets
        // vip[1] to 1 and the rest to 0. Keys must be 0 to 4 to fit the five-element array.
        string[] arrValue = blvar.vipinfo.Split('|');

        foreach (string item in arrValue)
        {
            string[] newitem = item.Split('=');
            vip[int.Parse(newitem[0])] = int.Parse(newitem[1]);
        }
        Debug.Log("vip[1]" + vip[1]);

        // Button and text updates run only when the VIP panel's ButtonVip1 is found in the scene;
        // otherwise only the array is refreshed.
        if (!GameObject.Find("ButtonVip1"))
        {
            return;
        }

        Text text = GameObject.Find("Textinfo").GetComponent<Text>();
        text.text = "当前累积充值：" + blvar.vipAllBuyMoney.ToString() + "￥";

        Button vip1 = GameObject.Find("ButtonVip1").GetComponent<Button>();
        Button vip2 = GameObject.Find("ButtonVip2").GetComponent<Button>();
        Button vip3 = GameObject.Find("ButtonVip3").GetComponent<Button>();
        Button vip4 = GameObject.Find("ButtonVip4").GetComponent<Button>();


        // All four buttons are disabled first. Each is then enabled unless its tier is claimed, in
        // which case its label gets the claimed text.
        if (vip1)
        {
            vip1.interactable = false;
        }
        if (vip2)
        {
            vip2.interactable = false;
        }
        if (vip3)
        {
            vip3.interactable = false;
        }
        if (vip4)
        {
            vip4.interactable = false;
        }

        if (vip[1] == 1)
        {
           Text textvip1 = GameObject.Find("TextbuyVip1").GetComponent<Text>();
            textvip1.text = "已领取";
            vip1.interactable = false;
        }
        else
        {
            vip1.interactable = true;
        }
        if (vip[2] == 1)
        {
            Text textvip2 = GameObject.Find("TextbuyVip2").GetComponent<Text>();
            textvip2.text = "已领取";
            vip2.interactable = false;
        }
        else
        {
            vip2.interactable = true;
        }
        if (vip[3] == 1)
        {
            Text textvip3 = GameObject.Find("TextbuyVip3").GetComponent<Text>();
            textvip3.text = "已领取";
            vip3.interactable = false;
        }
        else
        {
            vip3.interactable = true;
        }
        if (vip[4] == 1)
        {
            Text textvip4 = GameObject.Find("TextbuyVip4").GetComponent<Text>();
            textvip4.text = "已领取";
            vip4.interactable = false;
        }
        else
        {
            vip4.interactable = true;
        }


    }

    public void Vipbuy(int num)
    {
        Debug.Log("进入Vipbuy，int@" + num);

        // No claim is made while bmob_convar reports no network.
        if (!bmob_convar.isNet())
        {
            return;
        }

        // The cumulative spend thresholds are 6, 29, 98 and 198 for tiers 1 to 4. A tier is
        // granted only if num matches, the tier is unclaimed and the total reaches its threshold.
        // For example, a total of 30 allows tiers 1 and 2.
        if (num ==1 && vip[1] == 0 && blvar.vipAllBuyMoney >= 6 )
        {
            Debug.Log("三条件符合！");
            GameObject pan = GameObject.Find("PanelPay").transform.Find("dhk_vip_pay").gameObject;
            pan.SetActive(true);

            // Tier 1 grants 100 of shopGoods1 and 50 tili. The flag is set before vipsave so that
            // the claim is persisted together with the rewards.
            vip[1] = 1;

            Text textvip1_ok_title = GameObject.Find("OkTextVipTitle").GetComponent<Text>();
            Text textvip1_ok = GameObject.Find("OkTextVip").GetComponent<Text>();
           
            textvip1_ok_title.text = "恭喜，领取成功！";
            textvip1_ok.text = "体力恢复+2/H    \n 体力MAX+4  \n 鱼饵+100 \n 体力+50\u0003" ;

            yushibuffvar.shopGoods1.Count += 100;
            blvar.var_tili_int += 50;
            vipsave();
            yushibuffvar.shopSaveAll();
            blvar.SaveAll();
            bmob_convar.UpdateGame();
            blvar.RefreshData();
            ReadVipInit();
        }
        else
        {
            Debug.Log("1被点击 三条件不符合！");
            // The shortfall message appears only for the clicked, unclaimed tier. Clicking a tier
            // that is already claimed only logs.
            if (num  == 1 && vip[1] == 0 && blvar.vipAllBuyMoney < 6)
            {
                GameObject pan = GameObject.Find("PanelPay").transform.Find("dhk_vip_pay").gameObject;
                pan.SetActive(true);
                Text textvip1_ok = GameObject.Find("OkTextVip").GetComponent<Text>();
                textvip1_ok.text = "充值钻石满6元领取" ;
                Text textvip1_ok_title = GameObject.Find("OkTextVipTitle").GetComponent<Text>();
                textvip1_ok_title.text =  "金额不足！";
            }
        }

        if (num == 2 && vip[2] == 0 && blvar.vipAllBuyMoney  >= 29)
        {
            Debug.Log("2被点击 三条件符合！");
            GameObject pan = GameObject.Find("PanelPay").transform.Find("dhk_vip_pay").gameObject;
            pan.SetActive(true);

            Text textvip1_ok_title = GameObject.Find("OkTextVipTitle").GetComponent<Text>();
            Text textvip1_ok = GameObject.Find("OkTextVip").GetComponent<Text>();

            textvip1_ok_title.text = "恭喜，领取成功！";
            textvip1_ok.text = "体力恢复+6/H   \n体力最大值+24 \n水池容量+3 \n碳素竿(已转化1.5W金) \n体力+120" ;
            
            // Tier 2 adds 15000 gold and 120 tili, tier 3 adds 190000 gold and 89 diamonds, and
            // tier 4 adds 380000 gold and 198 diamonds. Each then saves and refreshes in the same
            // sequence as tier 1.
            vip[2] = 1;
            blvar.var_gold_int += 15000;
            blvar.var_tili_int += 120;
            vipsave();
            yushibuffvar.shopSaveAll();
            blvar.SaveAll();
            bmob_convar.UpdateGame();
            blvar.RefreshData();
            ReadVipInit();
        }
        else
        {
            Debug.Log("2被点击  三条件不符合！");
            if (num  == 2 && vip[2] == 0 && blvar.vipAllBuyMoney < 29)
            {
                GameObject pan = GameObject.Find("PanelPay").transform.Find("dhk_vip_pay").gameObject;
                pan.SetActive(true);
                Text textvip1_ok = GameObject.Find("OkTextVip").GetComponent<Text>();
                textvip1_ok.text ="充值钻石满29元领取" ;

                Text textvip1_ok_title = GameObject.Find("OkTextVipTitle").GetComponent<Text>();
                textvip1_ok_title.text = "金额不足！";
            }
        }
        if (num == 3 && vip[3] == 0 && blvar.vipAllBuyMoney >= 98)
        {
            Debug.Log("3被点击 三条件符合！");
            GameObject pan = GameObject.Find("PanelPay").transform.Find("dhk_vip_pay").gameObject;
            pan.SetActive(true);

            Text textvip1_ok_title = GameObject.Find("OkTextVipTitle").GetComponent<Text>();
            Text textvip1_ok = GameObject.Find("OkTextVip").GetComponent<Text>();

            textvip1_ok_title.text = "恭喜，领取成功！";
            textvip1_ok.text = "体力恢复+11/H   \n体力最大值+60 \n水池容量+10 \n金币+19万  \n钛金竿（已转化为89钻）" ;
          
            vip[3] = 1;
            blvar.var_gold_int += 190000;
            blvar.var_diamond_int += 89;
            yushibuffvar.shopSaveAll();
            vipsave();
            blvar.SaveAll();
            bmob_convar.UpdateGame();
            blvar.RefreshData();
            ReadVipInit();
        }
        else
        {
            Debug.Log("3被点击 三条件不符合！");
            if (num  == 3 && vip[3] == 0 && blvar.vipAllBuyMoney < 98)
            {
                GameObject pan = GameObject.Find("PanelPay").transform.Find("dhk_vip_pay").gameObject;
                pan.SetActive(true);
                Text textvip1_ok = GameObject.Find("OkTextVip").GetComponent<Text>();
                textvip1_ok.text = "充值钻石满98元领取";

                Text textvip1_ok_title = GameObject.Find("OkTextVipTitle").GetComponent<Text>();
                textvip1_ok_title.text = "金额不足！";
            }
        }
        if (num == 4 && vip[4] == 0 && blvar.vipAllBuyMoney >= 198)
        {
            Debug.Log("4被点击 三条件符合！");
            GameObject pan = GameObject.Find("PanelPay").transform.Find("dhk_vip_pay").gameObject;
            pan.SetActive(true);

            Text textvip1_ok_title = GameObject.Find("OkTextVipTitle").GetComponent<Text>();
            Text textvip1_ok = GameObject.Find("OkTextVip").GetComponent<Text>();

            textvip1_ok_title.text = "恭喜，领取成功！";
            textvip1_ok.text = "体力恢复+15/H  (当前为21/H)  \n体力最大值+100 \n水池容量+18 \n金币+38万  \n水乡鲤（已转化为198钻）" ;
            
            vip[4] = 1;
            blvar.var_gold_int += 380000;
            blvar.var_diamond_int += 198;
            yushibuffvar.shopSaveAll();
            vipsave();
            blvar.SaveAll();
            bmob_convar.UpdateGame();
            blvar.RefreshData();
            ReadVipInit();
        }
        else
        {
            Debug.Log("4被点击 三条件不符合！" + num + vip[4] + blvar.vipAllBuyMoney);
            if (num == 4 && vip[4] == 0 && blvar.vipAllBuyMoney < 198 )
            {
                GameObject pan = GameObject.Find("PanelPay").transform.Find("dhk_vip_pay").gameObject;
                pan.SetActive(true);
                Text textvip1_ok = GameObject.Find("OkTextVip").GetComponent<Text>();
                textvip1_ok.text = "充值钻石满198元领取";

                Text textvip1_ok_title = GameObject.Find("OkTextVipTitle").GetComponent<Text>();
                textvip1_ok_title.text = "金额不足！";
            }
        }

    }

    public void vipsave()
    {
        // Forces every flag other than 1 to 0. It then writes the string, in the format
        // ReadVipInit parses, to both blvar.vipinfo and PlayerPrefs, and saves.
        if (vip[0] != 1)
        {
            vip[0] = 0;
        }
        if (vip[1] != 1)
        {
            vip[1] = 0;
        }
        if (vip[2] != 1)
        {
            vip[2] = 0;
        }
        if (vip[3] != 1)
        {
            vip[3] = 0;
        }
        if (vip[4] != 1)
        {
            vip[4] = 0;
        }
        blvar.vipinfo = "0="+vip[0]+"|1="+vip[1]+"|2="+vip[2]+"|3="+vip[3]+"|4="+vip[4];

        PlayerPrefs.SetString("vipinfo", "0=" + vip[0]  + "|1=" + vip[1] + "|2=" + vip[2] + "|3=" + vip[3] + "|4=" + vip[4]);
        Debug.Log("vipinfo@" + PlayerPrefs.GetString("vipinfo"));
        PlayerPrefs.Save();
    }

    public void VipInit()
    {
        
        Debug.Log("进入vipinit");


        // Tiers are applied from 1 to 4, and each overwrites the one before, so the highest
        // claimed tier sets the values. For example, with tiers 1 and 3 claimed, tilimaxvip is 60,
        // tiliadd is 16 and the pool size is 25. With no tier claimed, these fields keep their
        // earlier values.
        ReadVipInit();
        if (vip[1] == 1)
        {
            blvar.var_tilimaxvip_int = 4;
            blvar.var_tiliadd_int = 7;
        }
        if (vip[2] == 1)
        {
            blvar.var_tilimaxvip_int = 24;
            blvar.var_tiliadd_int = 11 ;
            blvar.var_ShuiChiMaxCount_int = 18;
        }
        if (vip[3] == 1)
        {
            blvar.var_tilimaxvip_int = 60;
            blvar.var_tiliadd_int = 16;
            blvar.var_ShuiChiMaxCount_int = 25;
            Debug.Log("当前V3，下行返加");
        }
        if (vip[4] == 1)
        {
            blvar.var_tilimaxvip_int = 100;
            blvar.var_tiliadd_int = 20;
            blvar.var_ShuiChiMaxCount_int = 33;
            Debug.Log("当前V4，下行返加");
        }

        // Maximum tili is 30 plus the level plus the VIP bonus. For example, level 10 with tier 4
        // gives 30 + 10 + 100 = 140.
        blvar.var_tilimax_int = 30 + blvar.var_level_num + blvar.var_tilimaxvip_int;
        Text texttilimax = GameObject.Find("TexttiliMAX").GetComponent<Text>();
        texttilimax.text = "/" + blvar.var_tilimax_int;

        Debug.Log("VipInitn尾+var_tilimaxvip_int@" + blvar.var_tilimaxvip_int);

    }

}
