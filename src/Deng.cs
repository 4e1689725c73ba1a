/*
 * Shows or hides the level lamp item and sets its picture and text. DengShow decides whether the
 * lamp is visible from the current level, VIP5 status, the saved shop selection and a used-up
 * flag. It records the result in GamesManager.isDengShow and also returns it. DengSwitch needs
 * that result before it changes the sprite, the text and the MM badge. DengTrue applies the same
 * level and shop rules without the used-up check and without updating isDengShow, and DengFalse
 * always hides the lamp.
 */
using UnityEngine;
using UnityEngine.UI;

public class Deng : MonoBehaviour
{
    public Sprite Deng0;
    public Sprite Deng1;
    public Sprite Deng2;
    public yushibuff yushibuffvar;//用于判断道具使用情况
    public GameObject ImageMM;
    public Text TextImageMM;
    public Text TextDeng;
    public Image ImageDeng;
    /// <summary>
    /// Defaults to true, so the first-level MM panel in Start appears only when this was cleared
    /// beforehand; Start then sets it true so a second panel is not made.
    /// </summary>
    public bool ImageMMBool = true;

	void Start () {
        if (!ImageMMBool)//防止多次创建出两个面板
        {
            if (GamesManager.Instance.NowLevel == 1)
            {
                ImageMM.SetActive(true);
                ImageMMBool = true;
            }
        }    
        DengShow();//判断是否激活玩家拥有的灯
	}
    
	void Update () {

	}

    /// <summary>
    /// 判断是否激活玩家拥有的灯,并返回判断结果
    /// </summary>
    public bool DengShow()
    {
        print("进入DengShow ()");
        // Branches run in order and the first match wins; a missing shopGoods10_IsSelect key reads
        // as 0, so then only levels 1 and 2 show the lamp. Example: level 150, not VIP5, key 1
        // falls through to hiding.
        if (GamesManager.Instance.NowLevel <= 2)//level<=2时，激活灯开始画面的界面，不区分vip与否
        {
            GamesManager.Instance.isDengShow = true;
            gameObject.SetActive(true);
            return true;            
        }
        else if (Global.instance.IsVip5 && PlayerPrefs.GetInt("shopGoods10_IsSelect") == 1)//vip5时，有灯道具时激活灯
        {
            GamesManager.Instance.isDengShow = true;
            gameObject.SetActive(true);
            return true;
            
        }
        else if (PlayerPrefs.GetInt("shopGoods10_IsSelect") == 1 && GamesManager.Instance.NowLevel<120 && !GamesManager.Instance.isDengcount0)//时coin有灯道具时激活灯
        {
            print("正常使用灯");
            GamesManager.Instance.isDengShow = true;
            gameObject.SetActive(true);
            return true;
        }
        else//关闭灯
        {
            print("用完了，停用");
            GamesManager.Instance.isDengShow = false;
            gameObject.SetActive(false);
            return false;
        }
    }

    /// <summary>
    ///切换灯的画面
    /// </summary>
    /// <param name="num">灯的切换序列，0为亮灯，1为开始画面灯，2为上鱼灯</param>
    /// <param name="str">需要显示的文字</param>
    /// <param name="str2">鱼个数，一个刮一条鱼</param>
    public void DengSwitch(int num,string str,string str2)
    {       
        print("进入DengSwitch");
        // When DengShow returns false it has already deactivated this object, so nothing below
        // runs.
        if (!DengShow())//如果没有进计数器，没亮灯
        {
            return;
        }
        // Both 0 and 2 use Deng0 and 1 uses Deng1; any other number keeps the current sprite.
        if (num == 0)
        {
            ImageDeng.sprite = Deng0;
        }
        if (num == 1)
        {
            ImageDeng.sprite = Deng1;
        }
        if (num == 2)
        {
            ImageDeng.sprite = Deng0;
        }

        TextDeng.text = str;

        // An empty str2 hides the MM badge; any other value shows it with that text.
        if (str2 != string.Empty)
        {
            ImageMM.SetActive(true);
            TextImageMM.text = str2;
        }
        else
        {
            ImageMM.SetActive(false);
        }
    }

    //有灯道具的话就打开
    public void DengTrue()
    {
        print("DengTrue()");
        if (GamesManager.Instance.NowLevel <= 2)//level<=2时，激活灯开始画面的界面，不区分vip与否
        {
            print("DengTrue()1");
            gameObject.SetActive(true);
        }
        else if (Global.instance.IsVip5 && PlayerPrefs.GetInt("shopGoods10_IsSelect") == 1)//vip5时，有灯道具时激活灯
        {
            print("DengTrue()2");
            gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("shopGoods10_IsSelect") == 1 && GamesManager.Instance.NowLevel < 120)//coin有灯道具时激活灯
        {
            print("DengTrue()3");
            gameObject.SetActive(true);
        }
        else//关闭灯
        {
            print("DengTrue()4");
            gameObject.SetActive(false);
        }
    }
    //直接关灯
    public void DengFalse()
    {
        gameObject.SetActive(false);
    }
}
