/*
 * One row of the level table (guanqiainfo). levelcontent is the text shown for the level; for the
 * ponds (120-124) it holds '_'-separated fields that HeiKengController and HeiKengyuanChild read:
 * fish kinds, rod limit, bait limit, fee, unlock level, unlock VIP spend, pond name. Each
 * oddsfish value is one fish's odds in the level, 0 when the fish is not there. oddsfish55_0_3
 * has no column in the table and stays 0.
 */
[System.Serializable]
public class GuanQiaInfo {
	public string levelcontent;
	public float oddsfish1_0_15;
	public float oddsfish1_0_3;
	public float oddsfish1_0_5;
	public float oddsfish2_0_15;
	public float oddsfish2_0_3;
	public float oddsfish3_0_5;
	public float oddsfish4_0_5;
	public float oddsfish5_0_5;
	public float oddsfish6_0_5;
	public float oddsfish7_0_3;
	public float oddsfish8_0_3;
	public float oddsfish9_0_55;
	public float oddsfish10_0_3;
	public float oddsfish11_0_5;
	public float oddsfish12_0_5;
	public float oddsfish13_0_7;
	public float oddsfish14_0_7;
	public float oddsfish15_0_5;
	public float oddsfish16_0_5;
	public float oddsfish17_0_5;
	public float oddsfish18_0_5;
	public float oddsfish19_0_5;
	public float oddsfish20_0_5;
	public float oddsfish21_0_55;
	public float oddsfish22_0_55;
	public float oddsfish23_0_55;
	public float oddsfish24_0_55;
	public float oddsfish3_0_3;
	public float oddsfish4_0_3;
	public float oddsfish5_0_3;
	public float oddsfish6_0_3;
	public float oddsfish7_0_5;
	public float oddsfish8_0_5;
	public float oddsfish25_0_8;
	public float oddsfish26_0_5;
	public float oddsfish27_0_7;
	public float oddsfish28_0_5;
	public float oddsfish29_0_7;
	public float oddsfish30_11;
	public float oddsfish31_0_5;
	public float oddsfish32_0_55;
	public float oddsfish33_0_66;
	public float oddsfish34_0_66;
	public float oddsfish35_0_77;
	public float oddsfish36_0_77;
	public float oddsfish37_0_6;
	public float oddsfish38_0_5;
	public float oddsfish39_0_8;
	public float oddsfish40_0_6;
	public float oddsfish41_0_7;
	public float oddsfish42_0_5;
	public float oddsfish43_0_55;
	public float oddsfish44_0_55;
	public float oddsfish45_0_55;
	public float oddsfish46_0_8;
	public float oddsfish47_0_6;
	public float oddsfish48_0_6;
	public float oddsfish49_0_7;
	public float oddsfish50_0_7;
	public float oddsfish51_0_7;
	public float oddsfish52_0_5;
	public float oddsfish53_0_5;
	public float oddsfish54_0_5;
	public float oddsfish55_0_7;
	public float oddsfish56_0_55;
	public float oddsfish57_11;
	public float oddsfish58_0_6;
	public float oddsfish59_0_66;
	public float oddsfish60_0_7;
	public float oddsfish61_0_66;
	public float oddsfish62_0_7;
	public float oddsfish63_0_66;
	public float oddsfish64_0_66;
	public float oddsfish65_0_6;
	public float oddsfish66_0_6;
	public float oddsfish67_0_77;
	public float oddsfish68_0_6;
	public float oddsfish69_0_8;
	public float oddsfish70_0_8;
	public float oddsfish71_11;
	public float oddsfish72_0_7;
	public float oddsfish73_0_5;
	public float oddsfish27_0_3;
	public float oddsfish52_0_15;
	public float oddsfish53_0_15;
	public float oddsfish50_0_3;
	public float oddsfish51_0_3;
	public float oddsfish55_0_3;
}
