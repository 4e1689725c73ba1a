/*
 * Times a run on a paid pit (levels 120 to 124) and counts its catch, keeping one day's progress
 * per pit in PlayerPrefs under keys HeiKengTables{num}_... . Start maps the level to num 1 to 5,
 * creates that slot's HeiKengTableInfo and calls clearTest, which wipes the saved data when the
 * day has changed and otherwise loads it. Update adds frame time to timeSpend, shows it and stores
 * it every 61 frames. HeiKengFishNumAdd counts each caught fish and, on the fiftieth, uploads the
 * record through bmob_convar.
 */
using System;
using System.Text;
using UnityEngine;
using System.Collections.Generic;  //因为使用到了System.Collections.Generic，因此必须写。应该是容器方面的如List和Dictionary等。
using UnityEngine.UI;  //必须

public class HeiKengTable : MonoBehaviour
{
    /// <summary>
    /// Index into HeiKengTables and part of every key; Start sets it only for levels 120 to 124.
    /// </summary>
    public int num;

    public int saveDateDayForYear;

    public int hour;
    public int minute;
    public int second;
    public int millisecond;

    public int numi=0;

    /// <summary>
    /// The level mapping uses slots 1 to 5; Start leaves slot 0 unset.
    /// </summary>
    public HeiKengTableInfo[] HeiKengTables = new HeiKengTableInfo[6];

    public Text DateTimerText;
    public Text FishNum50Text;

    public string HeiKengTableArrayString;
    public FishingGame blvar;
    public bmob_con bmob_convar;

    /// <summary>
    /// Seconds spent on this pit today; load restores it, and save and Update store it.
    /// </summary>
    public float timeSpend;

    void Start() //打开计时
    {
       
        // Below 120 there is no pit, so the timer and count texts are hidden and nothing is
        // created; Update also skips timing in that case.
        if (GamesManager.Instance.NowLevel < 120)
        {
            DateTimerText.gameObject.SetActive(false);
            FishNum50Text.gameObject.SetActive(false);
        }
        else
        {
            switch (GamesManager.Instance.NowLevel)
            {
                case 120:
                    num = 1;
                    print("num=" + num);
                    break;
                case 121:
                    num = 2;
                    break;
                case 122:
                    num = 3;
                    break;
                case 123:
                    num = 4;
                    break;
                case 124:
                    num = 5;
                    break;
                default:
                    break;
            }
            print("num:::" + num);
            // Must exist before clearTest, since each of its branches writes into this slot.
            HeiKengTables[num] = new HeiKengTableInfo();//实例化对象  区分神坑
            clearTest();
        }       
    }

    void save()
    {
        HeiKengTableArrayString = string.Empty;

        // The start date is not written here; only clearTest sets it when the day's record is
        // created.
        PlayerPrefs.SetInt("HeiKengTables" + num + "_fishNum", HeiKengTables[num].fishNum);

        PlayerPrefs.SetInt("HeiKengTables" + num + "_fish50Weight", HeiKengTables[num].fish50Weight);

        PlayerPrefs.SetInt("HeiKengTables" + num + "_is50Update", HeiKengTables[num].is50Update);

        PlayerPrefs.SetFloat("HeiKengTables" + num + "_timeSpend", timeSpend);

        PlayerPrefs.Save();
    }

    void load()
    {
        timeSpend = PlayerPrefs.GetFloat("HeiKengTables" + num + "_timeSpend");
        HeiKengTables[num].fishNum = PlayerPrefs.GetInt("HeiKengTables" + num + "_fishNum");

        HeiKengTables[num].fish50Weight = PlayerPrefs.GetInt("HeiKengTables" + num + "_fish50Weight");
        HeiKengTables[num].is50Update = PlayerPrefs.GetInt("HeiKengTables" + num + "_is50Update");

        FishNum50Text.text = HeiKengTables[num].fishNum.ToString();
        // Parses the yyyy-MM-dd HH:mm:ss string stored by clearTest.
        HeiKengTables[num].fishNum50StartDate = System.Convert.ToDateTime(PlayerPrefs.GetString("HeiKengTables" + num + "_fishNum50StartDate"));

        print("FishNum50=====================" + HeiKengTables[num].fishNum + "fishNum50StartDate" + HeiKengTables[num].fishNum50StartDate);
    }

    /// <summary>
    /// Three cases. With no day key it writes today and the start time, then returns with fresh
    /// counters. On a different day it deletes all six keys and calls itself once, which then takes
    /// the first case. On the same day it loads the saved progress.
    /// </summary>
    public void clearTest()
    {
        print("click");

        if (!PlayerPrefs.HasKey("HeiKengTables" + num + "_saveDateDayForYear"))
        {
            saveDateDayForYear = System.DateTime.Today.DayOfYear;
            HeiKengTables[num].fishNum50StartDate = DateTime.Now;
            PlayerPrefs.SetInt("HeiKengTables" + num + "_saveDateDayForYear", System.DateTime.Today.DayOfYear);
            PlayerPrefs.SetString("HeiKengTables" + num + "_fishNum50StartDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            PlayerPrefs.Save();
            print("存档不存在 第一次进入，需创建save时间 开始计时");
            return; //退出
        }

        if (PlayerPrefs.HasKey("HeiKengTables" + num + "_saveDateDayForYear") )
        {
            if(System.DateTime.Today.DayOfYear - PlayerPrefs.GetInt("HeiKengTables" + num + "_saveDateDayForYear") != 0)
            {
                print("昨天来过，需清除");
                PlayerPrefs.DeleteKey("HeiKengTables" + num + "_saveDateDayForYear");
                PlayerPrefs.DeleteKey("HeiKengTables" + num + "_timeSpend");
                PlayerPrefs.DeleteKey("HeiKengTables" + num + "_fishNum");
                PlayerPrefs.DeleteKey("HeiKengTables" + num + "_fishNum50StartDate");
                PlayerPrefs.DeleteKey("HeiKengTables" + num + "_fish50Weight");
                PlayerPrefs.DeleteKey("HeiKengTables" + num + "_is50Update");

                print("已清除saveDateDayForYear timeSpend ");
                clearTest();
                return;
            }
        }

        if (System.DateTime.Today.DayOfYear - PlayerPrefs.GetInt("HeiKengTables" + num + "_saveDateDayForYear") == 0)
        {
            print("今天来过，继续计时");
            load();
        }
        else { print("啥都没有发生？" + "HeiKengTables"+num + "_"+ saveDateDayForYear); }
    }

    void Update()
    {
        if (GamesManager.Instance.NowLevel < 120)//小于120无神坑，只有神坑情况下才计时
        {

        }
        else
        {
            timeSpend += Time.deltaTime;

            // Example: timeSpend 3725.5 gives hour 1, minute (3725.5 - 3600) / 60 = 2, second 3725
            // - 3600 - 120 = 5 and millisecond 500, shown as 01:02:05.500 because D2 only pads to
            // at least two digits.
            hour = (int)(timeSpend / 3600);
            minute = (int)(timeSpend - (hour * 3600)) / 60;
            second = (int)timeSpend - hour * 3600 - minute * 60;
            millisecond = (int)((timeSpend - (int)timeSpend) * 1000f);

            DateTimerText.text = String.Format("{0:D2}:{1:D2}:{2:D2}.{3:D2}", hour, minute, second, millisecond);

            // numi reaches 61 before the save, so timeSpend is flushed once every 61 frames rather
            // than every frame.
            numi++;
            if (numi > 60)
            {
                numi = 0;
                PlayerPrefs.SetFloat("HeiKengTables" + num + "_timeSpend", timeSpend);
                PlayerPrefs.Save();
            }
        }
    }

    public void HeiKengFishNumAdd()
    {
        print("进入HeiKengFishNumAdd");

        HeiKengTables[num].fishNum++;

        HeiKengTables[num].fish50Weight += blvar.var_WinFishWeight_int;
        FishNum50Text.text = HeiKengTables[num].fishNum.ToString();
        Debug.Log("条:" + HeiKengTables[num].fishNum + "重：" + HeiKengTables[num].fish50Weight);
        // The upload is tried only on the call that makes fishNum exactly 50 while network and
        // login are ready; the current values are saved before UpDateHeiKengTable(num) runs.
        if (HeiKengTables[num].fishNum == 50 && bmob_convar.isNetAndLoginGood())
        {
            save();
            bmob_convar.UpDateHeiKengTable(num);//50尾分数组上传操作，用这个

            blvar.open_ok_dhk("坑冠赛数据上传成功，请明天在排行榜查看。\n50尾用时：" + hour + "时" + minute + "分钟" + second + "秒");
            HeiKengTables[num].is50Update = 1;
 
        }
        // Runs on every catch; after an upload it also stores is50Update = 1.
        save();
    }
}

/// <summary>
/// One pit's record. HeiKengTable persists fishNum, fish50Weight and is50Update, and sets
/// is50Update to 1 once the fifty-fish upload has run.
/// </summary>
public class HeiKengTableInfo
{
    public int level;
    public DateTime fishNum50StartDate;
    public DateTime fishNum50EndDate;
    public int saveDateDayForYear;
    public int fishNum50Timer;
    public bool isUpdate50Table;

    public int fishNum;
    public int fish50Weight;

    public int is50Update;
   

}
