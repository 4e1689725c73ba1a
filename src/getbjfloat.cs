using UnityEngine;


public class getbjfloat : MonoBehaviour
{
	public PlayMakerFSM behavior;
	public FishingGame blvar;
	public yushibuff yushibuffvar;
	public getbjfloat()
	{
		
	}
	private void Start()
	{
		
		
		
	}
	private void Update()
	{
		
		
		
	}
	public void InitFishFloats()
	{
		 
		Debug.Log("进入getbjfloat的yuobjinit");
		behavior = GetComponent<PlayMakerFSM>();
		
		HutongGames.PlayMaker.FsmFloat _smallsilver  = behavior.FsmVariables.FindFsmFloat("pmoddsfish1_0_15"); 
		HutongGames.PlayMaker.FsmFloat _crucian  = behavior.FsmVariables.FindFsmFloat("pmoddsfish1_0_3"); 
		HutongGames.PlayMaker.FsmFloat _lorentz  = behavior.FsmVariables.FindFsmFloat("pmoddsfish1_0_5"); 
		HutongGames.PlayMaker.FsmFloat _grasscard  = behavior.FsmVariables.FindFsmFloat("pmoddsfish2_0_15"); 
		HutongGames.PlayMaker.FsmFloat _wildcrucian  = behavior.FsmVariables.FindFsmFloat("pmoddsfish2_0_3"); 
		//三角平鲷
		HutongGames.PlayMaker.FsmFloat _triangleFlatBream  = behavior.FsmVariables.FindFsmFloat("pmoddsfish3_0_5"); 
		HutongGames.PlayMaker.FsmFloat _cuttlefish  = behavior.FsmVariables.FindFsmFloat("pmoddsfish4_0_5"); 
		HutongGames.PlayMaker.FsmFloat _dace  = behavior.FsmVariables.FindFsmFloat("pmoddsfish5_0_5"); 
		HutongGames.PlayMaker.FsmFloat _lateolabraxJaponicus  = behavior.FsmVariables.FindFsmFloat("pmoddsfish6_0_5"); 
		HutongGames.PlayMaker.FsmFloat _earpike  = behavior.FsmVariables.FindFsmFloat("pmoddsfish7_0_3"); 
		HutongGames.PlayMaker.FsmFloat _black_carp  = behavior.FsmVariables.FindFsmFloat("pmoddsfish8_0_3"); 
		HutongGames.PlayMaker.FsmFloat _Luoshiqing  = behavior.FsmVariables.FindFsmFloat("pmoddsfish9_0_55"); 
		HutongGames.PlayMaker.FsmFloat _woodenCarp  = behavior.FsmVariables.FindFsmFloat("pmoddsfish10_0_3"); 

		HutongGames.PlayMaker.FsmFloat _oldmanEel  = behavior.FsmVariables.FindFsmFloat("pmoddsfish11_0_5"); 
		HutongGames.PlayMaker.FsmFloat _eelfish  = behavior.FsmVariables.FindFsmFloat("pmoddsfish12_0_5"); 
		HutongGames.PlayMaker.FsmFloat _octopus  = behavior.FsmVariables.FindFsmFloat("pmoddsfish13_0_7"); 
		HutongGames.PlayMaker.FsmFloat _scalloppedHammerhead  = behavior.FsmVariables.FindFsmFloat("pmoddsfish14_0_7"); 
		HutongGames.PlayMaker.FsmFloat _hairtail  = behavior.FsmVariables.FindFsmFloat("pmoddsfish15_0_5"); 
		HutongGames.PlayMaker.FsmFloat _albacore  = behavior.FsmVariables.FindFsmFloat("pmoddsfish16_0_5"); 
		HutongGames.PlayMaker.FsmFloat _largemouthfloater  = behavior.FsmVariables.FindFsmFloat("pmoddsfish17_0_5"); 
		HutongGames.PlayMaker.FsmFloat _cod  = behavior.FsmVariables.FindFsmFloat("pmoddsfish18_0_5"); 
		HutongGames.PlayMaker.FsmFloat _salmon  = behavior.FsmVariables.FindFsmFloat("pmoddsfish19_0_5"); 
		HutongGames.PlayMaker.FsmFloat _barracuda  = behavior.FsmVariables.FindFsmFloat("pmoddsfish20_0_5"); 
		HutongGames.PlayMaker.FsmFloat _redTaill  = behavior.FsmVariables.FindFsmFloat("pmoddsfish21_0_55"); 
		HutongGames.PlayMaker.FsmFloat _squid  = behavior.FsmVariables.FindFsmFloat("pmoddsfish22_0_55"); 
		HutongGames.PlayMaker.FsmFloat _yellowfish  = behavior.FsmVariables.FindFsmFloat("pmoddsfish23_0_55"); 
		HutongGames.PlayMaker.FsmFloat _amberjack  = behavior.FsmVariables.FindFsmFloat("pmoddsfish24_0_55"); 
		HutongGames.PlayMaker.FsmFloat _bossEel  = behavior.FsmVariables.FindFsmFloat("pmoddsfish3_0_3"); 
		HutongGames.PlayMaker.FsmFloat _redsnapper  = behavior.FsmVariables.FindFsmFloat("pmoddsfish4_0_3"); 
		HutongGames.PlayMaker.FsmFloat _peach  = behavior.FsmVariables.FindFsmFloat("pmoddsfish5_0_3"); 
		HutongGames.PlayMaker.FsmFloat _smartMan  = behavior.FsmVariables.FindFsmFloat("pmoddsfish6_0_3"); 
		HutongGames.PlayMaker.FsmFloat _silverCarp  = behavior.FsmVariables.FindFsmFloat("pmoddsfish7_0_5"); 
		HutongGames.PlayMaker.FsmFloat _listeningToMonaLisa  = behavior.FsmVariables.FindFsmFloat("pmoddsfish8_0_5"); 
		HutongGames.PlayMaker.FsmFloat _stripedFish  = behavior.FsmVariables.FindFsmFloat("pmoddsfish25_0_8"); 
		HutongGames.PlayMaker.FsmFloat _solesFish  = behavior.FsmVariables.FindFsmFloat("pmoddsfish26_0_5"); 
		HutongGames.PlayMaker.FsmFloat _precious  = behavior.FsmVariables.FindFsmFloat("pmoddsfish27_0_7"); 
		HutongGames.PlayMaker.FsmFloat _whaleShark  = behavior.FsmVariables.FindFsmFloat("pmoddsfish28_0_5"); 
		HutongGames.PlayMaker.FsmFloat _saury  = behavior.FsmVariables.FindFsmFloat("pmoddsfish29_0_7"); 
		HutongGames.PlayMaker.FsmFloat _bigBossEel  = behavior.FsmVariables.FindFsmFloat("pmoddsfish30_11"); 
		HutongGames.PlayMaker.FsmFloat _sawTooth  = behavior.FsmVariables.FindFsmFloat("pmoddsfish31_0_5"); 
		HutongGames.PlayMaker.FsmFloat _jinqian  = behavior.FsmVariables.FindFsmFloat("pmoddsfish32_0_55"); 
		HutongGames.PlayMaker.FsmFloat _goldEel  = behavior.FsmVariables.FindFsmFloat("pmoddsfish33_0_66"); 
		HutongGames.PlayMaker.FsmFloat _ken  = behavior.FsmVariables.FindFsmFloat("pmoddsfish34_0_66"); 
		HutongGames.PlayMaker.FsmFloat _snowShoe  = behavior.FsmVariables.FindFsmFloat("pmoddsfish35_0_77"); 
		HutongGames.PlayMaker.FsmFloat _silverFish  = behavior.FsmVariables.FindFsmFloat("pmoddsfish36_0_77"); 
		HutongGames.PlayMaker.FsmFloat _oceanMasterSun  = behavior.FsmVariables.FindFsmFloat("pmoddsfish37_0_6"); 
		HutongGames.PlayMaker.FsmFloat _old_tuna  = behavior.FsmVariables.FindFsmFloat("pmoddsfish38_0_5"); 
		HutongGames.PlayMaker.FsmFloat _cantarine  = behavior.FsmVariables.FindFsmFloat("pmoddsfish39_0_8"); 
		HutongGames.PlayMaker.FsmFloat _greaterAmberjack  = behavior.FsmVariables.FindFsmFloat("pmoddsfish40_0_6"); 
		HutongGames.PlayMaker.FsmFloat _bloodMouthFish  = behavior.FsmVariables.FindFsmFloat("pmoddsfish41_0_7"); 
		HutongGames.PlayMaker.FsmFloat _Polaris  = behavior.FsmVariables.FindFsmFloat("pmoddsfish42_0_5"); 
		HutongGames.PlayMaker.FsmFloat _Callisto  = behavior.FsmVariables.FindFsmFloat("pmoddsfish43_0_55"); 
		HutongGames.PlayMaker.FsmFloat _threeStrangMahou  = behavior.FsmVariables.FindFsmFloat("pmoddsfish44_0_55"); 
		HutongGames.PlayMaker.FsmFloat _Wuluoliqing  = behavior.FsmVariables.FindFsmFloat("pmoddsfish45_0_55"); 
		HutongGames.PlayMaker.FsmFloat _ninefishs  = behavior.FsmVariables.FindFsmFloat("pmoddsfish46_0_8"); 
		HutongGames.PlayMaker.FsmFloat _gateacrab  = behavior.FsmVariables.FindFsmFloat("pmoddsfish47_0_6"); 
		HutongGames.PlayMaker.FsmFloat _redworm  = behavior.FsmVariables.FindFsmFloat("pmoddsfish48_0_6"); 
		HutongGames.PlayMaker.FsmFloat _snakefish  = behavior.FsmVariables.FindFsmFloat("pmoddsfish49_0_7"); 
		HutongGames.PlayMaker.FsmFloat _catnetaqua  = behavior.FsmVariables.FindFsmFloat("pmoddsfish50_0_7"); 
		HutongGames.PlayMaker.FsmFloat _flowerius  = behavior.FsmVariables.FindFsmFloat("pmoddsfish51_0_7"); 
		HutongGames.PlayMaker.FsmFloat _scaleek  = behavior.FsmVariables.FindFsmFloat("pmoddsfish52_0_5"); 
		HutongGames.PlayMaker.FsmFloat _fourLeaves  = behavior.FsmVariables.FindFsmFloat("pmoddsfish53_0_5"); 
		HutongGames.PlayMaker.FsmFloat _OPfish  = behavior.FsmVariables.FindFsmFloat("pmoddsfish54_0_5"); 
		HutongGames.PlayMaker.FsmFloat _oneyarea  = behavior.FsmVariables.FindFsmFloat("pmoddsfish55_0_7"); 
		HutongGames.PlayMaker.FsmFloat _todolist  = behavior.FsmVariables.FindFsmFloat("pmoddsfish56_0_55"); 
		HutongGames.PlayMaker.FsmFloat _pebestickfish  = behavior.FsmVariables.FindFsmFloat("pmoddsfish57_11"); 
		HutongGames.PlayMaker.FsmFloat _octopussy  = behavior.FsmVariables.FindFsmFloat("pmoddsfish58_0_6"); 
		HutongGames.PlayMaker.FsmFloat _albetance  = behavior.FsmVariables.FindFsmFloat("pmoddsfish59_0_66"); 
		HutongGames.PlayMaker.FsmFloat _gumbox  = behavior.FsmVariables.FindFsmFloat("pmoddsfish60_0_7"); 
		HutongGames.PlayMaker.FsmFloat _whitelongnose  = behavior.FsmVariables.FindFsmFloat("pmoddsfish61_0_66"); 
		HutongGames.PlayMaker.FsmFloat _masterspark  = behavior.FsmVariables.FindFsmFloat("pmoddsfish62_0_7"); 
		HutongGames.PlayMaker.FsmFloat _flysquirrel  = behavior.FsmVariables.FindFsmFloat("pmoddsfish63_0_66"); 
		HutongGames.PlayMaker.FsmFloat _siitake  = behavior.FsmVariables.FindFsmFloat("pmoddsfish64_0_66"); 
		HutongGames.PlayMaker.FsmFloat _deepfish  = behavior.FsmVariables.FindFsmFloat("pmoddsfish65_0_6"); 
		HutongGames.PlayMaker.FsmFloat _precilini  = behavior.FsmVariables.FindFsmFloat("pmoddsfish66_0_6"); 
		HutongGames.PlayMaker.FsmFloat _swisswatch  = behavior.FsmVariables.FindFsmFloat("pmoddsfish67_0_77"); 
		HutongGames.PlayMaker.FsmFloat _graysharkarea  = behavior.FsmVariables.FindFsmFloat("pmoddsfish68_0_6"); 
		HutongGames.PlayMaker.FsmFloat _whitesharkdogchinphonjiezhang  = behavior.FsmVariables.FindFsmFloat("pmoddsfish69_0_8"); 
		HutongGames.PlayMaker.FsmFloat _panasonicenjoyit  = behavior.FsmVariables.FindFsmFloat("pmoddsfish70_0_8"); 
		HutongGames.PlayMaker.FsmFloat _6ebigenius  = behavior.FsmVariables.FindFsmFloat("pmoddsfish71_11"); 
		HutongGames.PlayMaker.FsmFloat _onlyOneOfGoldenIceMask  = behavior.FsmVariables.FindFsmFloat("pmoddsfish72_0_7"); 
		HutongGames.PlayMaker.FsmFloat _sapphireMuffler  = behavior.FsmVariables.FindFsmFloat("pmoddsfish73_0_5"); 
		 
		
		HutongGames.PlayMaker.FsmFloat _precious1  = behavior.FsmVariables.FindFsmFloat("pmoddsfish27_0_3"); 
		HutongGames.PlayMaker.FsmFloat _scaleek1  = behavior.FsmVariables.FindFsmFloat("pmoddsfish52_0_15"); 
		HutongGames.PlayMaker.FsmFloat _fourLeaves1  = behavior.FsmVariables.FindFsmFloat("pmoddsfish53_0_15"); 
		HutongGames.PlayMaker.FsmFloat _catnetaqua1  = behavior.FsmVariables.FindFsmFloat("pmoddsfish50_0_3"); 
		HutongGames.PlayMaker.FsmFloat _flowerius1  = behavior.FsmVariables.FindFsmFloat("pmoddsfish51_0_3"); 
		HutongGames.PlayMaker.FsmFloat _oneyarea1  = behavior.FsmVariables.FindFsmFloat("pmoddsfish55_0_3"); 
		
        if (blvar.oddsfish7_0_5!=0f)
        {
            
            blvar.oddsfish7_0_5+= (float)yushibuffvar.YuerDaoJu.liyu;
            
        }
        
        if (blvar.oddsfish3_0_5!=0f)
        {
            
            blvar.oddsfish3_0_5+= (float)yushibuffvar.YuerDaoJu.caoyu;
            
        }
        if (blvar.oddsfish4_0_5!=0f)
        {
            
            blvar.oddsfish4_0_5+= (float)yushibuffvar.YuerDaoJu.heiyu;
            
        }
        if (blvar.oddsfish5_0_5!=0f)
        {
            
            blvar.oddsfish5_0_5+= (float)yushibuffvar.YuerDaoJu.lianyu;
            
        }
        if (blvar.oddsfish6_0_5!=0f)
        {
            
            blvar.oddsfish6_0_5+= (float)yushibuffvar.YuerDaoJu.yongyu;
            
        }
        if (blvar.oddsfish8_0_5!=0f)
        {
            
            blvar.oddsfish8_0_5+= (float)yushibuffvar.YuerDaoJu.luoshiqing;
            
        }
        if (blvar.oddsfish27_0_7!=0f)
        {
            
            blvar.oddsfish27_0_7+= (float)yushibuffvar.YuerDaoJu.damahayu;
            
        }
        if (blvar.oddsfish51_0_7!=0f)
        {
            
            blvar.oddsfish51_0_7+= (float)yushibuffvar.YuerDaoJu.hualu;
            
        }

        
		
		_smallsilver.Value= blvar.oddsfish1_0_15;
		_crucian.Value= blvar.oddsfish1_0_3;
		_lorentz.Value= blvar.oddsfish1_0_5;
		_grasscard.Value= blvar.oddsfish2_0_15;
		_wildcrucian.Value= blvar.oddsfish2_0_3;
		
		_triangleFlatBream.Value= blvar.oddsfish3_0_5;
		_cuttlefish.Value= blvar.oddsfish4_0_5;
		_dace.Value= blvar.oddsfish5_0_5;
		_lateolabraxJaponicus.Value= blvar.oddsfish6_0_5;
		_earpike.Value= blvar.oddsfish7_0_3;
		_black_carp.Value= blvar.oddsfish8_0_3;
		
		_Luoshiqing.Value= blvar.oddsfish9_0_55;
		_woodenCarp.Value= blvar.oddsfish10_0_3;
		_oldmanEel.Value= blvar.oddsfish11_0_5; 
		_eelfish.Value= blvar.oddsfish12_0_5; 
		_octopus.Value= blvar.oddsfish13_0_7; 
		_scalloppedHammerhead.Value= blvar.oddsfish14_0_7; 
		_hairtail.Value= blvar.oddsfish15_0_5; 
		_albacore.Value= blvar.oddsfish16_0_5; 
		_largemouthfloater.Value= blvar.oddsfish17_0_5; 
		_cod.Value= blvar.oddsfish18_0_5; 
		_salmon.Value= blvar.oddsfish19_0_5; 
		_barracuda.Value= blvar.oddsfish20_0_5; 
		_redTaill.Value= blvar.oddsfish21_0_55;
		_squid.Value= blvar.oddsfish22_0_55;
		_yellowfish.Value= blvar.oddsfish23_0_55;
		_amberjack.Value= blvar.oddsfish24_0_55;
		_bossEel.Value= blvar.oddsfish3_0_3;
		_redsnapper.Value= blvar.oddsfish4_0_3;
		_peach.Value= blvar.oddsfish5_0_3;
		_smartMan.Value= blvar.oddsfish6_0_3;
		_silverCarp.Value= blvar.oddsfish7_0_5;
		_listeningToMonaLisa.Value= blvar.oddsfish8_0_5;
		_stripedFish.Value= blvar.oddsfish25_0_8;
		_solesFish.Value= blvar.oddsfish26_0_5;
		_precious.Value= blvar.oddsfish27_0_7;
		_whaleShark.Value= blvar.oddsfish28_0_5;
		_saury.Value= blvar.oddsfish29_0_7;
		_bigBossEel.Value= blvar.oddsfish30_11;
		_sawTooth.Value= blvar.oddsfish31_0_5;
		_jinqian.Value= blvar.oddsfish32_0_55;
		_goldEel.Value= blvar.oddsfish33_0_66;
		_ken.Value= blvar.oddsfish34_0_66;
		_snowShoe.Value= blvar.oddsfish35_0_77;
		
		_silverFish.Value= blvar.oddsfish36_0_77;
		_oceanMasterSun.Value= blvar.oddsfish37_0_6;
		_old_tuna.Value= blvar.oddsfish38_0_5;
		_cantarine.Value= blvar.oddsfish39_0_8;
		_greaterAmberjack.Value= blvar.oddsfish40_0_6;
		_bloodMouthFish.Value= blvar.oddsfish41_0_7;
		_Polaris.Value= blvar.oddsfish42_0_5;
		_Callisto.Value= blvar.oddsfish43_0_55;
		_threeStrangMahou.Value= blvar.oddsfish44_0_55;
		_Wuluoliqing.Value= blvar.oddsfish45_0_55;
		_ninefishs.Value= blvar.oddsfish46_0_8;
		_gateacrab.Value= blvar.oddsfish47_0_6;
		_redworm.Value= blvar.oddsfish48_0_6;
		_snakefish.Value= blvar.oddsfish49_0_7;
		_catnetaqua.Value= blvar.oddsfish50_0_7;
		_flowerius.Value= blvar.oddsfish51_0_7;
		
		_scaleek.Value= blvar.oddsfish52_0_5;
		_fourLeaves.Value= blvar.oddsfish53_0_5;
		_OPfish.Value= blvar.oddsfish54_0_5;
		_oneyarea.Value= blvar.oddsfish55_0_7;
		_todolist.Value= blvar.oddsfish56_0_55;
		_pebestickfish.Value= blvar.oddsfish57_11;
		_octopussy.Value= blvar.oddsfish58_0_6;
		_albetance.Value= blvar.oddsfish59_0_66;
		_gumbox.Value= blvar.oddsfish60_0_7;
		_whitelongnose.Value= blvar.oddsfish61_0_66;
		 
		_masterspark.Value= blvar.oddsfish62_0_7;
		_flysquirrel.Value= blvar.oddsfish63_0_66;
		
		_siitake.Value= blvar.oddsfish64_0_66;
		_deepfish.Value= blvar.oddsfish65_0_6;
		_precilini.Value= blvar.oddsfish66_0_6;
		_swisswatch.Value= blvar.oddsfish67_0_77;
		_graysharkarea.Value= blvar.oddsfish68_0_6;
		_whitesharkdogchinphonjiezhang.Value= blvar.oddsfish69_0_8;
		_panasonicenjoyit.Value= blvar.oddsfish70_0_8;
		_6ebigenius.Value= blvar.oddsfish71_11;
		_onlyOneOfGoldenIceMask.Value= blvar.oddsfish72_0_7;
		_sapphireMuffler.Value= blvar.oddsfish73_0_5;
		
		_precious1.Value= blvar.oddsfish27_0_3;
		_scaleek1.Value= blvar.oddsfish52_0_15;
		_fourLeaves1.Value= blvar.oddsfish53_0_15;
		_catnetaqua1.Value= blvar.oddsfish50_0_3;
		_flowerius1.Value= blvar.oddsfish51_0_3;
		_oneyarea1.Value= blvar.oddsfish55_0_3;
		
		Debug.Log("大鲫鱼=============================="+"oddsfish1_0_5.Value"+_lorentz.Value);
		Debug.Log("鲤鱼=============================="+"pmoddsfish7_0_5.Value"+_silverCarp.Value);
		
	}
}
