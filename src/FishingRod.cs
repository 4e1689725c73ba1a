/*
 * Swaps this rod's material texture to a skin set chosen by GamesManager flags, counts rounds and
 * raises a PlayMaker event at the round limit, and offers small public methods that set Animator
 * bools, write the FSM variable click_gan_is and drive the Deng indicator. Start caches the
 * PlayMakerFSM and the Animator. The other methods rely on those cached references, so they expect
 * Start to have run; GanFalse is the exception and fetches the FSM itself. Round counting is
 * shared state: huiheadd raises the count and huiheinit resets it.
 */
using UnityEngine;
using HutongGames.PlayMaker;

public class FishingRod : MonoBehaviour { 
    public PlayMakerFSM behavior;
    public AnimatorStateInfo animainfo;
    public Animator anima;
    /// <summary>
    /// Three skin sets of five textures each: default, honghu and he. Update picks the texture in a
    /// set whose slot matches the current texture's name.
    /// </summary>
    public Texture shugan_default;
    public Texture shougan_Atlas_AtlasTexture0_default;
    public Texture paogan_Atlas_AtlasTexture0_default;
    public Texture paogan_Atlas_AtlasTexture1_default;
    public Texture shangyu3_default; 
    public Texture shugan_honghu;
    public Texture shougan_Atlas_AtlasTexture0_honghu;
    public Texture paogan_Atlas_AtlasTexture0_honghu;
    public Texture paogan_Atlas_AtlasTexture1_honghu;
    public Texture shangyu3_honghu; 
    public Texture shugan_he;
    public Texture shougan_Atlas_AtlasTexture0_he;
    public Texture paogan_Atlas_AtlasTexture0_he;
    public Texture paogan_Atlas_AtlasTexture1_he;
    public Texture shangyu3_he; 
    public Deng Dengvar;
    public GameObject PopupBox;
    /// <summary>
    /// Rounds counted by huiheadd since the last huiheinit call.
    /// </summary>
    public int RoundCount;


    // Use this for initialization
    void Start()
    {
        behavior = GetComponent<PlayMakerFSM>();
        anima = gameObject.GetComponent<Animator>();
	}

    // Update is called once per frame
    void Update()
    {
        // Texture swapping runs only while the global isTXOpen flag is set; otherwise the current
        // texture is kept every frame.
        if (Global.instance.isTXOpen)
        {
            // The current texture's name selects one of five slots. A name that matches none of
            // the five falls through to the next block. Blocks run in the order default, honghu,
            // he, and each returns on its first swap. So if isGan2021 is false and isGan20 is
            // true, the default set wins for a matching name.
            if (!GamesManager.Instance.isGan2021)
            {
                string str = GetComponent<Renderer>().material.mainTexture.name;
                Debug.Log("竿变化" + str);
                if (str == "shugan")
                {
                    GetComponent<Renderer>().material.mainTexture = shugan_default;
                    return;
                }
                if (str == "shougan Atlas_AtlasTexture0")
                {
                    GetComponent<Renderer>().material.mainTexture = shougan_Atlas_AtlasTexture0_default;
                    return;
                }
                if (str == "paogan Atlas_AtlasTexture0")
                {
                    GetComponent<Renderer>().material.mainTexture = paogan_Atlas_AtlasTexture0_default;
                    return;
                }
                if (str == "paogan Atlas_AtlasTexture1")
                {
                    GetComponent<Renderer>().material.mainTexture = paogan_Atlas_AtlasTexture1_default;
                    return;
                }
                if (str == "shangyu3")
                {
                    GetComponent<Renderer>().material.mainTexture = shangyu3_default;
                    return;
                }
            }

            // Same five-name lookup as above, mapped to the honghu set.
            if (GamesManager.Instance.isGan20)
            {
                string str = GetComponent<Renderer>().material.mainTexture.name;
                Debug.Log(str);
                if (str == "shugan")
                {
                    GetComponent<Renderer>().material.mainTexture = shugan_honghu;
                    return;
                }
                if (str == "shougan Atlas_AtlasTexture0")
                {
                    GetComponent<Renderer>().material.mainTexture = shougan_Atlas_AtlasTexture0_honghu;
                    return;
                }
                if (str == "paogan Atlas_AtlasTexture0")
                {
                    GetComponent<Renderer>().material.mainTexture = paogan_Atlas_AtlasTexture0_honghu;
                    return;
                }
                if (str == "paogan Atlas_AtlasTexture1")
                {
                    GetComponent<Renderer>().material.mainTexture = paogan_Atlas_AtlasTexture1_honghu;
                    return;
                }
                if (str == "shangyu3")
                {
                    GetComponent<Renderer>().material.mainTexture = shangyu3_honghu;
                    return;
                }
            }
            // Same lookup mapped to the he set. It runs only when neither earlier block made a
            // swap in this frame.
            if (GamesManager.Instance.isGan21)
            {
                string str = GetComponent<Renderer>().material.mainTexture.name;
                Debug.Log(str);
                if (str == "shugan")
                {
                    GetComponent<Renderer>().material.mainTexture = shugan_he;
                    return;
                }
                if (str == "shougan Atlas_AtlasTexture0")
                {
                    GetComponent<Renderer>().material.mainTexture = shougan_Atlas_AtlasTexture0_he;
                    return;
                }
                if (str == "paogan Atlas_AtlasTexture0")
                {
                    GetComponent<Renderer>().material.mainTexture = paogan_Atlas_AtlasTexture0_he;
                    return;
                }
                if (str == "paogan Atlas_AtlasTexture1")
                {
                    GetComponent<Renderer>().material.mainTexture = paogan_Atlas_AtlasTexture1_he;
                    return;
                }
                if (str == "shangyu3")
                {
                    GetComponent<Renderer>().material.mainTexture = shangyu3_he;
                    return;
                }
            }
        }
    }

    public void huiheadd()
    {
        RoundCount += 1;

        // The popup is sent only on the first round after a reset, and only in BigMode.
        // SendMessage reaches a popxxk_popup method on PopupBox's components.
        if (RoundCount == 1 && GamesManager.Instance.BigMode)
        {
            PopupBox.SendMessage("popxxk_popup");
        }

        
        Debug.Log("回合数为@" + RoundCount );

        // Uses >=, so every call from round 30 on raises Over_Max_huihe again. For example, rounds
        // 30, 31 and 32 each raise it until huiheinit resets the count.
        if (RoundCount >= 30)
        {
            behavior.Fsm.Event("Over_Max_huihe");
        }
    }

    public void huiheinit()
    {
        RoundCount = 0;
    }
    public void paogan_anima()
    {
        Debug.Log("进入paogan_anima");
        // Each of these methods only sets one Animator bool to true. The controller's transitions
        // decide what plays, and AnimaInit is what sets the flags back to false.
        anima.SetBool("paogan anima", true);
    }
    public void paogan_zb_clip()
    {
        Debug.Log("进入paogan_zb_clip");
        anima.SetBool("paogan zb clip", true);
    }
    public void shougan_clip()
    {
        anima.SetBool("shougan clip", true);
    }
    public void PlayFloatUp()
    {
        anima.SetBool("buoyu up", true);
    }
   
    public void shougan_buoyu()
    {
        anima.SetBool("shougan buoyu", true);
    }

    public void shangyu_xiao_zd()
    {
        anima.SetBool("shangyu xiao zd", true);
    }
    public void buoyu_down()
    {
        anima.SetBool("buoyu down", true);
    }

    public void shugan()
    {
        Debug.Log("进入shugan");
        AnimaInit();
    }

    /// <summary>
    /// Resets six Animator bools to false so that a later true can trigger its transition again.
    /// The bools shangyu xiao zd and buoyu down are not touched here.
    /// </summary>
    public void AnimaInit() {

        Debug.Log("进入AnimaInit");
        anima.SetBool("paogan zb clip", false);
        anima.SetBool("buoyu up", false);
        anima.SetBool("shougan buoyu", false);
        anima.SetBool("shugan", false);
        anima.SetBool("paogan anima", false);            
        anima.SetBool("shougan clip", false);
    }
   
    public void GanTrue()
    {
        print("GanTrue()");

        // GanTrue writes false into the FSM bool click_gan_is, and GanFalse writes true. Both call
        // DengTrue, but only when the Deng display is enabled.
        FsmBool clickGanIs = behavior.Fsm.GetFsmBool("click_gan_is");
        clickGanIs.Value = false;

        if (GamesManager.Instance.isDengShow)
        {
            Dengvar.DengTrue();
            print("发送dengtrue");
        }
    }
    public void GanFalse()
    {
        print("GanFalse()");
        // Fetches the FSM again rather than using the reference cached in Start.
        behavior = GetComponent<PlayMakerFSM>();
        FsmBool clickGanIs = behavior.Fsm.GetFsmBool("click_gan_is");
        clickGanIs.Value = true;

        if (GamesManager.Instance.isDengShow)
        {
            Dengvar.DengTrue();
        }
    }

    public void low()
    {
        print("low");

        // low, high and middle only change the Deng indicator, and only when isDengShow is set.
        // low turns it off, while high and middle switch it to mode 2, each with its own message.
        if (GamesManager.Instance.isDengShow)
        {
            Dengvar.DengFalse();
        }
    }
    public void high()
    {
        print("high");

        if (GamesManager.Instance.isDengShow)
        {
            Dengvar.DengSwitch(2, "松开竿！", "松开竿！");
        }
    }
    public void middle()
    {
        print("middle");

        if (GamesManager.Instance.isDengShow)
        {
            Dengvar.DengSwitch(2, "安全！", "安全");
        }
    }
}
