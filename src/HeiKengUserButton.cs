/*
 * Lets a player claim the diamond reward shown on a ranking row. The row's object name carries its
 * data split by underscores: part 0 a record id, part 1 an id compared with PlayerPrefs
 * GCObjectNet, part 2 a claimed flag of 0 or 1, and part 3 the diamond amount. Rewards are granted
 * only inside the callback passed to bmob_convar.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeiKengUserButton : MonoBehaviour
{
    public FishingGame blvar;
    public bmob_con bmob_convar;
    // Use this for initialization
    void Start()
    {
        blvar = GameObject.Find("bj1").GetComponent<FishingGame>();
        bmob_convar = GameObject.Find("bmob_con").GetComponent<bmob_con>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void userClick()
    { 
        string[] HeiKengButtonArray = this.name.Split('_');
        // At least four parts are needed because part 3 is read; e.g. a name abc_u1_0_20 whose u1
        // matches GCObjectNet grants 20 diamonds.
        if(HeiKengButtonArray.Length > 3)
        {
            print("第一名被点击"+ HeiKengButtonArray);
            string HeiKengButtonObjectId = HeiKengButtonArray[0];
            string HeiKengButtonGcObject = HeiKengButtonArray[1];//ok
            string HeiKengButtonincludeBonus = HeiKengButtonArray[2];//ok

            string BendiGCObject = PlayerPrefs.GetString("GCObjectNet");

            if (HeiKengButtonincludeBonus == "0" && HeiKengButtonGcObject == BendiGCObject)
            {
                print("可以领取，下面进行领取，坑冠奖励可于第二天24小时内领取");

                if (bmob_convar.isNetAndLoginGood() && HeiKengButtonObjectId != string.Empty)
                {
                    // The button is disabled and diamonds are added and saved only inside the
                    // callback, so nothing is granted unless UpdateHeiKengTAbleIsGetBonus invokes
                    // it.
                    bmob_convar.UpdateHeiKengTAbleIsGetBonus(HeiKengButtonObjectId, () =>
                    {
                        GetComponent<Button>().interactable = false;

                        blvar.var_diamond_int += int.Parse(HeiKengButtonArray[3]);//领取钻石
                        blvar.SaveAll();
                        bmob_convar.UpdateGame();
                        blvar.RefreshData();
                        blvar.open_ok_dhk("恭喜！ " + HeiKengButtonArray[3] + "钻石,领取成功！");
                    });
                }
            }

            if (HeiKengButtonincludeBonus == "1" && HeiKengButtonGcObject == BendiGCObject)
            {
                print("已领取，且，点击的GCOBJECT相当于本地的GCOBJENTNET");
                blvar.open_xxk_piao2("已领取");
            }

            print("GCObject:" + HeiKengButtonGcObject + ",GCObjectNet=" + BendiGCObject);



            if (HeiKengButtonGcObject != BendiGCObject) blvar.open_xxk_piao2("点击自已名次，领取奖励");//需要先拿到游戏账号，自己是自己一名才可以领取

        }
        else
        {
            print("普通被点击");
        }
    }

}
