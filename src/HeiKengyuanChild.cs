/*
 * Handles a click on one pit in the list built by HeiKengController. Start reads the level from
 * the object name's suffix, e.g. HeiKengyuanChild_122 gives 122, and finds the controller on the
 * heikeng object. A click sets GamesManager.Instance.NowLevel and refuses locked pits. It then
 * fills the shared pay box with the level's data and turns red the lines whose requirement the
 * current selection breaks, mirroring the checks in HeiKengController.BuyButtonClick. The pay
 * box's button state comes from the controller's purchase list.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeiKengyuanChild : MonoBehaviour
{
    public FishingGame blvar;

    public int num;
    public HeiKengController HeiKengControllervar;

    void Start()
    {
        blvar = GameObject.Find("bj1").GetComponent<FishingGame>();
        HeiKengControllervar = GameObject.Find("heikeng").GetComponent<HeiKengController>();

        // int.Parse throws if the name has no numeric part after the first underscore.
        num = int.Parse(this.name.Split('_')[1]);
    }

    void Update()
    {
        
    }

   public void buttonclick()
    {
        // Set first, so that the controller's BuyButtonClick and the checks below act on this pit.
        GamesManager.Instance.NowLevel = num;
        Debug.Log("当前被点击关卡" + num);
        Debug.Log("0元素" + HeiKengControllervar.IsBuyList.Count);
        Debug.Log("HeiKengControllervar.IsBuyList.Contains(num)" + HeiKengControllervar.IsBuyList.Contains(num));



        // The controller clears this text for locked pits and writes a label for bought ones, so a
        // bought pit still passes the test below.
        Text KengFei = this.transform.Find("yuan_bg/KengFeiText").GetComponent<Text>();

        if (KengFei.text == string.Empty) //当默认是空时，就是没解锁,没解锁情况下，点击没反应
        {
            blvar.open_xxk_piao2("未达到解锁条件");
            return;
        }

        GameObject HeikengPayBox = GameObject.Find("heikeng").transform.Find("HeikengPayBox").gameObject; //打开付费流程控件
        HeikengPayBox.SetActive(true);

        Text XianGanText = HeikengPayBox.transform.Find("dhk_oknot_gold/glodimg/XianGanText").GetComponent<Text>(); //传入试竿费
        Text YuZhongText = HeikengPayBox.transform.Find("dhk_oknot_gold/glodimg/YuZhongText").GetComponent<Text>(); //传入鱼种
        Text KengFeiText = HeikengPayBox.transform.Find("dhk_oknot_gold/glodimg/KengFeiText").GetComponent<Text>(); //传入坑费
        Text jingzhiText = HeikengPayBox.transform.Find("dhk_oknot_gold/glodimg/jingzhi").GetComponent<Text>(); //静止
        Text shangpingerText = HeikengPayBox.transform.Find("dhk_oknot_gold/glodimg/shangpinger").GetComponent<Text>(); //商品饵



        // Fields 0, 1 and 3 of levelcontent fill the three pay box lines.
        string GuanQiaString = blvar.GuanQia[num].levelcontent;
        string[] GuanQiaArray = GuanQiaString.Split('_');

        string dapeng_fei_yuzhong = GuanQiaArray[0];
        string xiangan_fei = GuanQiaArray[1];
        string haiyan_fei_kengfei = GuanQiaArray[3];


        
        XianGanText.text = xiangan_fei;
        YuZhongText.text = dapeng_fei_yuzhong;
        KengFeiText.text = haiyan_fei_kengfei;

        // Red marks a selection that BuyButtonClick will refuse.
        if (PlayerPrefs.GetInt("shopGoods10_IsSelect") == 1)
        {
            
            jingzhiText.color = Color.red;
        }

        if (PlayerPrefs.GetInt("shopGoods1_IsSelect") == 1)
        {
            shangpingerText.color = Color.red;
        }

        //判断各种竿子，加价，左侧变颜色试竿
        if (GamesManager.Instance.NowLevel == 120 && TestGanInt() > 3)
        {
            XianGanText.color = Color.red;
        }

        // Same caps as BuyButtonClick: above 3 on 120, above 5 on 121, above 6 on 122, above 7 on
        // 123 and above 8 on 124 turns the line red.
        if (GamesManager.Instance.NowLevel == 121 && TestGanInt() > 5)
        {
            XianGanText.color = Color.red;
        }

        if (GamesManager.Instance.NowLevel == 122 && TestGanInt() > 6)
        {
            XianGanText.color = Color.red;
        }

        if (GamesManager.Instance.NowLevel == 123 && TestGanInt() > 7)
        {
            XianGanText.color = Color.red;
        }

        if (GamesManager.Instance.NowLevel == 124 && TestGanInt() > 8)
        {
            XianGanText.color = Color.red;
        }

        HeikengPayBoxIsShow(); //里面自动判断是否已付费
    }

    /// <summary>
    /// Same ordering as HeiKengController.TestGanInt; change both together, or the red marks and
    /// the purchase checks will disagree.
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





    /// <summary>
    /// Same as the controller's version but keyed on num. It runs after KengFeiText is set, so for
    /// a bought pit the fee text is replaced by the bought label.
    /// </summary>
    public void HeikengPayBoxIsShow()
    {
        if (HeiKengControllervar.IsBuyList.Contains(num))  //是否已买票，买票过了就不显示进黑坑扣费了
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
            Text Sp = GameObject.Find("heikeng").transform.Find("HeikengPayBox/dhk_oknot_gold/Button/Text").GetComponent<Text>();
            Sp.text = "购买";
            GameObject goldImg = GameObject.Find("heikeng").transform.Find("HeikengPayBox/dhk_oknot_gold/glodimg/goldimg").gameObject;
            goldImg.SetActive(true);
        }
    }



}
