/*
 * Pushes fish odds from a FishingGame component into float variables of the PlayMakerFSM on the
 * same GameObject. InitFishFloats looks up each FSM float by name. It then raises eight of the
 * FishingGame odds by bonus values read from yushibuffvar.YuerDaoJu, but only where those odds are
 * nonzero. Finally it copies every odds field into its same-named FSM variable. The bonus is added
 * to the FishingGame fields themselves, not to a local copy, and the work happens only when
 * InitFishFloats is called from elsewhere.
 */
using UnityEngine;


public class getbjfloat : MonoBehaviour
{
	/// <summary>
	/// Reassigned by GetComponent on every InitFishFloats call, so any reference set in the
	/// Inspector is replaced by the PlayMakerFSM found on this GameObject.
	/// </summary>
	public PlayMakerFSM behavior;
	/// <summary>
	/// Source of the odds values, both read and written by InitFishFloats. It is dereferenced
	/// without a null check, so it must be assigned before that call.
	/// </summary>
	public FishingGame blvar;
	/// <summary>
	/// Supplies the per-fish bonuses through its YuerDaoJu member. Like blvar, it is used without a
	/// check and must be set before InitFishFloats runs.
	/// </summary>
	public yushibuff yushibuffvar;
	/// <summary>
	/// Does nothing; all state comes from InitFishFloats or from assignment from outside.
	/// </summary>
	public getbjfloat()
	{
		
	}
	/// <summary>
	/// Empty, so nothing is set up automatically when the component starts; InitFishFloats has to
	/// be called explicitly.
	/// </summary>
	private void Start()
	{
		
		
		
	}
	/// <summary>
	/// Empty, so the FSM variables are not refreshed each frame. Later changes to blvar reach the
	/// FSM only when InitFishFloats runs again.
	/// </summary>
	private void Update()
	{
		
		
		
	}
	/// <summary>
	/// Needs blvar, yushibuffvar and a PlayMakerFSM on this GameObject. The order is: look up the
	/// FSM variables, apply the bonuses to blvar, copy blvar into the FSM, then log two of the
	/// results.
	/// </summary>
	public void InitFishFloats()
	{
		 
		Debug.Log("进入getbjfloat的yuobjinit");
		// Fetched on each call rather than cached in Start, so it reflects the PlayMakerFSM that
		// GetComponent finds on this GameObject at call time.
		behavior = GetComponent<PlayMakerFSM>();
		
		// Each lookup uses the exact variable name, which must match a float variable defined in
		// the FSM. The local name mirrors that string, so each later assignment pairs the right
		// FSM variable with the right FishingGame field.
		HutongGames.PlayMaker.FsmFloat pmoddsfish1_0_15  = behavior.FsmVariables.FindFsmFloat("pmoddsfish1_0_15"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish1_0_3  = behavior.FsmVariables.FindFsmFloat("pmoddsfish1_0_3"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish1_0_5  = behavior.FsmVariables.FindFsmFloat("pmoddsfish1_0_5"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish2_0_15  = behavior.FsmVariables.FindFsmFloat("pmoddsfish2_0_15"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish2_0_3  = behavior.FsmVariables.FindFsmFloat("pmoddsfish2_0_3"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish3_0_5  = behavior.FsmVariables.FindFsmFloat("pmoddsfish3_0_5"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish4_0_5  = behavior.FsmVariables.FindFsmFloat("pmoddsfish4_0_5"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish5_0_5  = behavior.FsmVariables.FindFsmFloat("pmoddsfish5_0_5"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish6_0_5  = behavior.FsmVariables.FindFsmFloat("pmoddsfish6_0_5"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish7_0_3  = behavior.FsmVariables.FindFsmFloat("pmoddsfish7_0_3"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish8_0_3  = behavior.FsmVariables.FindFsmFloat("pmoddsfish8_0_3"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish9_0_55  = behavior.FsmVariables.FindFsmFloat("pmoddsfish9_0_55"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish10_0_3  = behavior.FsmVariables.FindFsmFloat("pmoddsfish10_0_3"); 

		// Fish numbers repeat with different suffixes, such as pmoddsfish3_0_5 and
		// pmoddsfish3_0_3. These are separate FSM variables, and each is looked up and filled on
		// its own.
		HutongGames.PlayMaker.FsmFloat pmoddsfish11_0_5  = behavior.FsmVariables.FindFsmFloat("pmoddsfish11_0_5"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish12_0_5  = behavior.FsmVariables.FindFsmFloat("pmoddsfish12_0_5"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish13_0_7  = behavior.FsmVariables.FindFsmFloat("pmoddsfish13_0_7"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish14_0_7  = behavior.FsmVariables.FindFsmFloat("pmoddsfish14_0_7"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish15_0_5  = behavior.FsmVariables.FindFsmFloat("pmoddsfish15_0_5"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish16_0_5  = behavior.FsmVariables.FindFsmFloat("pmoddsfish16_0_5"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish17_0_5  = behavior.FsmVariables.FindFsmFloat("pmoddsfish17_0_5"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish18_0_5  = behavior.FsmVariables.FindFsmFloat("pmoddsfish18_0_5"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish19_0_5  = behavior.FsmVariables.FindFsmFloat("pmoddsfish19_0_5"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish20_0_5  = behavior.FsmVariables.FindFsmFloat("pmoddsfish20_0_5"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish21_0_55  = behavior.FsmVariables.FindFsmFloat("pmoddsfish21_0_55"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish22_0_55  = behavior.FsmVariables.FindFsmFloat("pmoddsfish22_0_55"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish23_0_55  = behavior.FsmVariables.FindFsmFloat("pmoddsfish23_0_55"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish24_0_55  = behavior.FsmVariables.FindFsmFloat("pmoddsfish24_0_55"); 
		// The lookup order here does not follow the numbering. Each local is still paired with its
		// field by name, and the lookups do not depend on each other, so reordering these lines
		// changes nothing.
		HutongGames.PlayMaker.FsmFloat pmoddsfish3_0_3  = behavior.FsmVariables.FindFsmFloat("pmoddsfish3_0_3"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish4_0_3  = behavior.FsmVariables.FindFsmFloat("pmoddsfish4_0_3"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish5_0_3  = behavior.FsmVariables.FindFsmFloat("pmoddsfish5_0_3"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish6_0_3  = behavior.FsmVariables.FindFsmFloat("pmoddsfish6_0_3"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish7_0_5  = behavior.FsmVariables.FindFsmFloat("pmoddsfish7_0_5"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish8_0_5  = behavior.FsmVariables.FindFsmFloat("pmoddsfish8_0_5"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish25_0_8  = behavior.FsmVariables.FindFsmFloat("pmoddsfish25_0_8"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish26_0_5  = behavior.FsmVariables.FindFsmFloat("pmoddsfish26_0_5"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish27_0_7  = behavior.FsmVariables.FindFsmFloat("pmoddsfish27_0_7"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish28_0_5  = behavior.FsmVariables.FindFsmFloat("pmoddsfish28_0_5"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish29_0_7  = behavior.FsmVariables.FindFsmFloat("pmoddsfish29_0_7"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish30_11  = behavior.FsmVariables.FindFsmFloat("pmoddsfish30_11"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish31_0_5  = behavior.FsmVariables.FindFsmFloat("pmoddsfish31_0_5"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish32_0_55  = behavior.FsmVariables.FindFsmFloat("pmoddsfish32_0_55"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish33_0_66  = behavior.FsmVariables.FindFsmFloat("pmoddsfish33_0_66"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish34_0_66  = behavior.FsmVariables.FindFsmFloat("pmoddsfish34_0_66"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish35_0_77  = behavior.FsmVariables.FindFsmFloat("pmoddsfish35_0_77"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish36_0_77  = behavior.FsmVariables.FindFsmFloat("pmoddsfish36_0_77"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish37_0_6  = behavior.FsmVariables.FindFsmFloat("pmoddsfish37_0_6"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish38_0_5  = behavior.FsmVariables.FindFsmFloat("pmoddsfish38_0_5"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish39_0_8  = behavior.FsmVariables.FindFsmFloat("pmoddsfish39_0_8"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish40_0_6  = behavior.FsmVariables.FindFsmFloat("pmoddsfish40_0_6"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish41_0_7  = behavior.FsmVariables.FindFsmFloat("pmoddsfish41_0_7"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish42_0_5  = behavior.FsmVariables.FindFsmFloat("pmoddsfish42_0_5"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish43_0_55  = behavior.FsmVariables.FindFsmFloat("pmoddsfish43_0_55"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish44_0_55  = behavior.FsmVariables.FindFsmFloat("pmoddsfish44_0_55"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish45_0_55  = behavior.FsmVariables.FindFsmFloat("pmoddsfish45_0_55"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish46_0_8  = behavior.FsmVariables.FindFsmFloat("pmoddsfish46_0_8"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish47_0_6  = behavior.FsmVariables.FindFsmFloat("pmoddsfish47_0_6"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish48_0_6  = behavior.FsmVariables.FindFsmFloat("pmoddsfish48_0_6"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish49_0_7  = behavior.FsmVariables.FindFsmFloat("pmoddsfish49_0_7"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish50_0_7  = behavior.FsmVariables.FindFsmFloat("pmoddsfish50_0_7"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish51_0_7  = behavior.FsmVariables.FindFsmFloat("pmoddsfish51_0_7"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish52_0_5  = behavior.FsmVariables.FindFsmFloat("pmoddsfish52_0_5"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish53_0_5  = behavior.FsmVariables.FindFsmFloat("pmoddsfish53_0_5"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish54_0_5  = behavior.FsmVariables.FindFsmFloat("pmoddsfish54_0_5"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish55_0_7  = behavior.FsmVariables.FindFsmFloat("pmoddsfish55_0_7"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish56_0_55  = behavior.FsmVariables.FindFsmFloat("pmoddsfish56_0_55"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish57_11  = behavior.FsmVariables.FindFsmFloat("pmoddsfish57_11"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish58_0_6  = behavior.FsmVariables.FindFsmFloat("pmoddsfish58_0_6"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish59_0_66  = behavior.FsmVariables.FindFsmFloat("pmoddsfish59_0_66"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish60_0_7  = behavior.FsmVariables.FindFsmFloat("pmoddsfish60_0_7"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish61_0_66  = behavior.FsmVariables.FindFsmFloat("pmoddsfish61_0_66"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish62_0_7  = behavior.FsmVariables.FindFsmFloat("pmoddsfish62_0_7"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish63_0_66  = behavior.FsmVariables.FindFsmFloat("pmoddsfish63_0_66"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish64_0_66  = behavior.FsmVariables.FindFsmFloat("pmoddsfish64_0_66"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish65_0_6  = behavior.FsmVariables.FindFsmFloat("pmoddsfish65_0_6"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish66_0_6  = behavior.FsmVariables.FindFsmFloat("pmoddsfish66_0_6"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish67_0_77  = behavior.FsmVariables.FindFsmFloat("pmoddsfish67_0_77"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish68_0_6  = behavior.FsmVariables.FindFsmFloat("pmoddsfish68_0_6"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish69_0_8  = behavior.FsmVariables.FindFsmFloat("pmoddsfish69_0_8"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish70_0_8  = behavior.FsmVariables.FindFsmFloat("pmoddsfish70_0_8"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish71_11  = behavior.FsmVariables.FindFsmFloat("pmoddsfish71_11"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish72_0_7  = behavior.FsmVariables.FindFsmFloat("pmoddsfish72_0_7"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish73_0_5  = behavior.FsmVariables.FindFsmFloat("pmoddsfish73_0_5"); 
		 
		
		// A separate set for fish 27, 50 to 53 and 55 under suffixes other than the ones above.
		// These are filled at the very end and receive no bonus.
		HutongGames.PlayMaker.FsmFloat pmoddsfish27_0_3  = behavior.FsmVariables.FindFsmFloat("pmoddsfish27_0_3"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish52_0_15  = behavior.FsmVariables.FindFsmFloat("pmoddsfish52_0_15"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish53_0_15  = behavior.FsmVariables.FindFsmFloat("pmoddsfish53_0_15"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish50_0_3  = behavior.FsmVariables.FindFsmFloat("pmoddsfish50_0_3"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish51_0_3  = behavior.FsmVariables.FindFsmFloat("pmoddsfish51_0_3"); 
		HutongGames.PlayMaker.FsmFloat pmoddsfish55_0_3  = behavior.FsmVariables.FindFsmFloat("pmoddsfish55_0_3"); 
		
        // Only eight odds fields get a bonus, and only when they are already nonzero, so a fish
        // whose odds are zero stays at zero. Example: oddsfish7_0_5 = 0.5 with liyu = 2 becomes
        // 2.5, and that is what pmoddsfish7_0_5 receives. With oddsfish7_0_5 = 0, liyu is ignored
        // and the FSM gets 0.
        if (blvar.oddsfish7_0_5!=0f)
        {
            
            // The sum is stored back into blvar rather than a local, so the adjusted value stays
            // on the FishingGame. The bonus is cast to float before the addition.
            blvar.oddsfish7_0_5+= (float)yushibuffvar.YuerDaoJu.liyu;
            
        }
        
        // Fish 3 through 8 get their bonus only on the _0_5 field. The matching _0_3 fields, such
        // as oddsfish3_0_3 and oddsfish7_0_3, pass to the FSM without adjustment.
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
        // Fish 27 and 51 get their bonus on the _0_7 field only. oddsfish27_0_3 and oddsfish51_0_3
        // in the final group stay unadjusted.
        if (blvar.oddsfish27_0_7!=0f)
        {
            
            blvar.oddsfish27_0_7+= (float)yushibuffvar.YuerDaoJu.damahayu;
            
        }
        if (blvar.oddsfish51_0_7!=0f)
        {
            
            blvar.oddsfish51_0_7+= (float)yushibuffvar.YuerDaoJu.hualu;
            
        }

        
		
		// Copying runs after all the bonus additions, so the FSM receives the adjusted values. If
		// this block were moved above the nonzero checks, the FSM would get the odds without any
		// bonus.
		pmoddsfish1_0_15.Value= blvar.oddsfish1_0_15;
		pmoddsfish1_0_3.Value= blvar.oddsfish1_0_3;
		pmoddsfish1_0_5.Value= blvar.oddsfish1_0_5;
		pmoddsfish2_0_15.Value= blvar.oddsfish2_0_15;
		pmoddsfish2_0_3.Value= blvar.oddsfish2_0_3;
		
		pmoddsfish3_0_5.Value= blvar.oddsfish3_0_5;
		pmoddsfish4_0_5.Value= blvar.oddsfish4_0_5;
		pmoddsfish5_0_5.Value= blvar.oddsfish5_0_5;
		pmoddsfish6_0_5.Value= blvar.oddsfish6_0_5;
		pmoddsfish7_0_3.Value= blvar.oddsfish7_0_3;
		pmoddsfish8_0_3.Value= blvar.oddsfish8_0_3;
		
		pmoddsfish9_0_55.Value= blvar.oddsfish9_0_55;
		pmoddsfish10_0_3.Value= blvar.oddsfish10_0_3;
		pmoddsfish11_0_5.Value= blvar.oddsfish11_0_5; 
		pmoddsfish12_0_5.Value= blvar.oddsfish12_0_5; 
		pmoddsfish13_0_7.Value= blvar.oddsfish13_0_7; 
		pmoddsfish14_0_7.Value= blvar.oddsfish14_0_7; 
		pmoddsfish15_0_5.Value= blvar.oddsfish15_0_5; 
		pmoddsfish16_0_5.Value= blvar.oddsfish16_0_5; 
		pmoddsfish17_0_5.Value= blvar.oddsfish17_0_5; 
		pmoddsfish18_0_5.Value= blvar.oddsfish18_0_5; 
		pmoddsfish19_0_5.Value= blvar.oddsfish19_0_5; 
		pmoddsfish20_0_5.Value= blvar.oddsfish20_0_5; 
		pmoddsfish21_0_55.Value= blvar.oddsfish21_0_55;
		pmoddsfish22_0_55.Value= blvar.oddsfish22_0_55;
		pmoddsfish23_0_55.Value= blvar.oddsfish23_0_55;
		pmoddsfish24_0_55.Value= blvar.oddsfish24_0_55;
		pmoddsfish3_0_3.Value= blvar.oddsfish3_0_3;
		pmoddsfish4_0_3.Value= blvar.oddsfish4_0_3;
		pmoddsfish5_0_3.Value= blvar.oddsfish5_0_3;
		pmoddsfish6_0_3.Value= blvar.oddsfish6_0_3;
		// These two take the values raised by liyu and luoshiqing above, when those odds were
		// nonzero.
		pmoddsfish7_0_5.Value= blvar.oddsfish7_0_5;
		pmoddsfish8_0_5.Value= blvar.oddsfish8_0_5;
		pmoddsfish25_0_8.Value= blvar.oddsfish25_0_8;
		pmoddsfish26_0_5.Value= blvar.oddsfish26_0_5;
		// Receives oddsfish27_0_7 after the damahayu bonus.
		pmoddsfish27_0_7.Value= blvar.oddsfish27_0_7;
		pmoddsfish28_0_5.Value= blvar.oddsfish28_0_5;
		pmoddsfish29_0_7.Value= blvar.oddsfish29_0_7;
		pmoddsfish30_11.Value= blvar.oddsfish30_11;
		pmoddsfish31_0_5.Value= blvar.oddsfish31_0_5;
		pmoddsfish32_0_55.Value= blvar.oddsfish32_0_55;
		pmoddsfish33_0_66.Value= blvar.oddsfish33_0_66;
		pmoddsfish34_0_66.Value= blvar.oddsfish34_0_66;
		pmoddsfish35_0_77.Value= blvar.oddsfish35_0_77;
		
		pmoddsfish36_0_77.Value= blvar.oddsfish36_0_77;
		pmoddsfish37_0_6.Value= blvar.oddsfish37_0_6;
		pmoddsfish38_0_5.Value= blvar.oddsfish38_0_5;
		pmoddsfish39_0_8.Value= blvar.oddsfish39_0_8;
		pmoddsfish40_0_6.Value= blvar.oddsfish40_0_6;
		pmoddsfish41_0_7.Value= blvar.oddsfish41_0_7;
		pmoddsfish42_0_5.Value= blvar.oddsfish42_0_5;
		pmoddsfish43_0_55.Value= blvar.oddsfish43_0_55;
		pmoddsfish44_0_55.Value= blvar.oddsfish44_0_55;
		pmoddsfish45_0_55.Value= blvar.oddsfish45_0_55;
		pmoddsfish46_0_8.Value= blvar.oddsfish46_0_8;
		pmoddsfish47_0_6.Value= blvar.oddsfish47_0_6;
		pmoddsfish48_0_6.Value= blvar.oddsfish48_0_6;
		pmoddsfish49_0_7.Value= blvar.oddsfish49_0_7;
		pmoddsfish50_0_7.Value= blvar.oddsfish50_0_7;
		// Receives oddsfish51_0_7 after the hualu bonus.
		pmoddsfish51_0_7.Value= blvar.oddsfish51_0_7;
		
		pmoddsfish52_0_5.Value= blvar.oddsfish52_0_5;
		pmoddsfish53_0_5.Value= blvar.oddsfish53_0_5;
		pmoddsfish54_0_5.Value= blvar.oddsfish54_0_5;
		pmoddsfish55_0_7.Value= blvar.oddsfish55_0_7;
		pmoddsfish56_0_55.Value= blvar.oddsfish56_0_55;
		pmoddsfish57_11.Value= blvar.oddsfish57_11;
		pmoddsfish58_0_6.Value= blvar.oddsfish58_0_6;
		pmoddsfish59_0_66.Value= blvar.oddsfish59_0_66;
		pmoddsfish60_0_7.Value= blvar.oddsfish60_0_7;
		pmoddsfish61_0_66.Value= blvar.oddsfish61_0_66;
		 
		pmoddsfish62_0_7.Value= blvar.oddsfish62_0_7;
		pmoddsfish63_0_66.Value= blvar.oddsfish63_0_66;
		
		pmoddsfish64_0_66.Value= blvar.oddsfish64_0_66;
		pmoddsfish65_0_6.Value= blvar.oddsfish65_0_6;
		pmoddsfish66_0_6.Value= blvar.oddsfish66_0_6;
		pmoddsfish67_0_77.Value= blvar.oddsfish67_0_77;
		pmoddsfish68_0_6.Value= blvar.oddsfish68_0_6;
		pmoddsfish69_0_8.Value= blvar.oddsfish69_0_8;
		pmoddsfish70_0_8.Value= blvar.oddsfish70_0_8;
		pmoddsfish71_11.Value= blvar.oddsfish71_11;
		pmoddsfish72_0_7.Value= blvar.oddsfish72_0_7;
		pmoddsfish73_0_5.Value= blvar.oddsfish73_0_5;
		
		// The final group is filled in the same order as its lookups, and the bonus step touches
		// none of these fields.
		pmoddsfish27_0_3.Value= blvar.oddsfish27_0_3;
		pmoddsfish52_0_15.Value= blvar.oddsfish52_0_15;
		pmoddsfish53_0_15.Value= blvar.oddsfish53_0_15;
		pmoddsfish50_0_3.Value= blvar.oddsfish50_0_3;
		pmoddsfish51_0_3.Value= blvar.oddsfish51_0_3;
		pmoddsfish55_0_3.Value= blvar.oddsfish55_0_3;
		
		// Reads the value back from the FSM variable, so the log shows what the FSM now holds.
		// pmoddsfish1_0_5 carries no bonus, while the next line shows pmoddsfish7_0_5 after the
		// liyu adjustment.
		Debug.Log("大鲫鱼=============================="+"oddsfish1_0_5.Value"+pmoddsfish1_0_5.Value);
		Debug.Log("鲤鱼=============================="+"pmoddsfish7_0_5.Value"+pmoddsfish7_0_5.Value);
		
	}
}
