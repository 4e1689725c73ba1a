/*
 * The start: builds the scene that Unity loaded from its scene file. It makes the objects that carry
 * the game's components, named as the code finds them, wires the inspector fields (references,
 * TextAssets from Resources, prefabs), and keeps the prefabs as blank objects under an inactive
 * holder, each holding only the children and components the code looks up. Panels that the code
 * opens with SetActive(true) start inactive. It hooks itself to the engine the Unity way: every
 * scene load builds the scene. Scene 0 is the index, scene 1 the fishing scene of a chosen level;
 * both hold the same objects, and the code tells them apart by buildIndex.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Not a component, and nothing here creates it. The RuntimeInitializeOnLoadMethod attribute finds
/// its static Hook, and from then on Build runs once for each scene load, making the whole scene
/// from nothing.
/// </summary>
public class GameStart
{
	/// <summary>
	/// Holds the templates of the latest build. It is inactive, so no template under it comes
	/// alive. Each Build makes a new holder and points this field at it.
	/// </summary>
	static GameObject prefabs;

	[RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
	static void Hook()
	{
		// The handler ignores which scene was loaded and how, so scene 0 and scene 1 get exactly
		// the same objects. The scripts tell the two apart by buildIndex.
		SceneManager.sceneLoaded += (scene, mode) => Build();
	}

	/// <summary>
	/// Parents the new object without keeping world position, then sets its own active flag. An
	/// inactive parent keeps even an active child out of the live hierarchy, which is how the
	/// templates under prefabs stay dormant.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Returns the Text, not its object. Callers that need the object use .gameObject, as LevelText
	/// and Text_expbfb do below.
	/// </summary>
	static Text Txt(string name, GameObject parent) { return Obj(name, parent).AddComponent<Text>(); }

	static void Texts(GameObject parent, params string[] names) { foreach (string n in names) Txt(n, parent); }

	/// <summary>
	/// Resources.Load returns null when no TextAsset of that name exists, and the field then holds
	/// that null.
	/// </summary>
	static TextAsset Asset(string name) { return Resources.Load<TextAsset>(name); }

	/// <summary>
	/// Only the name is set on the new texture, so the rod textures differ from one another by name
	/// alone.
	/// </summary>
	static Texture Tex(string name) { Texture t = new Texture2D(); t.name = name; return t; }

	public static void Build()
	{
		// Made first so that every template below can be parented under it, inactive.
		prefabs = Obj("prefabs", null, false);
		GameObject canvas = Obj("Canvas");

		// The main screen's texts and panels.
		Texts(canvas, "Texttili", "TextGold", "TextDiamond", "TexttiliMAX", "TextFishName", "TextSellGlod", "TextSellWight",
			"TextSellLong", "TextSellFangSheng", "TextSellShuiXiang", "TextShuiChiMaxCount", "Texttest1");
		GameObject day7 = Obj("7day", canvas, false);
		Obj("7dayButton", day7).AddComponent<Button>();
		Txt("Text7dayButton", day7);
		Obj("leve up Panel", canvas, false);
		Obj("guanqia win Panel", canvas, false);
		Obj("dhk_ok_net", canvas, false);
		Obj("loadingmask", canvas, false);
		Obj("Panel_loading", canvas, false);
		Obj("LoadingPanelBG", canvas, false);
		Obj("top_pos", canvas, false);
		Obj("oknotcloseButton", Obj("dhk_oknot_Version", canvas, false));
		GameObject gonggao = Obj("gonggao", canvas, false);
		Texts(gonggao, "GongGaoTitleText", "GongGaoContentText");
		GameObject iconInfo = Obj("dhk_shopIconInfo", canvas, false);
		Txt("dhk_shopIconInfoText", iconInfo);
		GameObject levels = Obj("levelpanel", canvas, false);
		// Level buttons guanqia1 to guanqia41, each with a Button. No listener is added to them
		// here.
		for (int i = 1; i <= 41; i++) Obj("guanqia" + i, levels).AddComponent<Button>();
		Texts(levels, "levelcontentText", "levelcontentText2", "levelcontentText3", "levelcontentText (1)", "levelcontentText4", "levelcontentText5");
		GameObject index = Obj("index", canvas);
		Obj("RedPion", Obj("user button", index), false);
		Obj("Button_chongzhi", index);
		Obj("Button_shouchong", index);
		Obj("maskpay", canvas);
		GameObject xingshou = Obj("xingshou", canvas);
		for (int i = 1; i <= 4; i++) Obj("xingshouButton" + i, xingshou);
		GameObject sc = Obj("sc", canvas);
		Texts(sc, "OkDhkText", "OkNotText");
		GameObject yl = Obj("ylGameObject", sc);
		// The loop stops at 24, so the texts run from "scyu1Text 1" to "scyu24Text 1"; the space
		// and the final 1 are part of each name.
		for (int i = 1; i < 25; i++) Txt("scyu" + i + "Text 1", yl);

		// The account panels.
		GameObject login = Obj("bmob_login", canvas);
		GameObject good = Obj("logingood", login);
		Texts(good, "Text_logingoodzt", "Text_logingoodname", "Text_logingoodwight", "Text_logingoodlevel", "Text_logingoodgold",
			"Text_logingooddiamond", "Text_logingoodtili", "Text_logingoodfishnum", "Text_logingoodmail", "TextVersion");
		Obj("QZGXButton", good, false).AddComponent<Button>();
		foreach (string n in new[] { "loginbutton", "btn_reg", "logoutbutton" }) Obj(n, good);
		Texts(Obj("login", login), "Text_login_user", "Text_login_password");
		Texts(Obj("Signup", login), "Text_signup_user", "Text_signup_password", "Text_signup_email");
		Texts(Obj("ResetPassword", login), "Text_ResetPassword_email");

		// Payments and VIP.
		GameObject canvasPay = Obj("Canvas_pay", Obj("pay_pos", canvas));
		Txt("dhk_pay_text", Obj("dhk_pay_zfborwx", canvasPay, false));
		// The component is kept in payOld so that its fields can be wired further down, together
		// with the other pay scripts.
		bmobpay_old payOld = Obj("dhk_ok_installWXPlugin", canvasPay, false).AddComponent<bmobpay_old>();
		Txt("Textgoldbuytili", canvasPay);
		Obj("pay_box", canvas, false);
		GameObject panelPay = Obj("PanelPay", canvas);
		Txt("OkDhkTextshop", Obj("dhk_ok_pay", panelPay, false));
		Texts(Obj("dhk_vip_pay", panelPay, false), "OkTextVipTitle", "OkTextVip");
		GameObject vip = Obj("vip", panelPay);
		// Five VIP buttons, ButtonVip1 to ButtonVip5, each holding its own TextbuyVip text with
		// the same number.
		for (int i = 1; i <= 5; i++) Txt("TextbuyVip" + i, Obj("ButtonVip" + i, vip));
		Txt("Textinfo", vip);

		// DHK_Pos, gold_pos and shop_pos sit at the root, outside Canvas. Only DHK_Pos is kept in
		// a variable, for game.DHK_Pos_prefab.
		GameObject DHK_Pos = Obj("DHK_Pos");
		Obj("gold_pos");
		Obj("shop_pos");
		// Shown at the end of the build, so that the scene's own yushibuff does not hide its shop button.
		GameObject top_tanchu = Obj("top_tanchu", null, false);
		top_tanchu.AddComponent<PlayMakerFSM>();
		GameObject exp = Obj("exp", top_tanchu);
		GameObject shopbutton = Obj("shopbutton", top_tanchu);
		// ButtonClickGlobal is added to the same object, and its OnButtonClick becomes the only
		// listener of this button's onClick.
		shopbutton.AddComponent<Button>().onClick.AddListener(shopbutton.AddComponent<ButtonClickGlobal>().OnButtonClick);
		Obj("topHeiKeng_pos");
		Obj("jiacheng").AddComponent<PlayMakerFSM>();
		Obj("player").AddComponent<SpriteRenderer>();

		// The tank: the panel, its grid and the detail box.
		GameObject shuichi_pos = Obj("shuichi_pos");
		GameObject shuxiangall = Obj("shuxiangall", shuichi_pos);
		Obj("Panel_chichi_grid", shuxiangall);
		Obj("chuichimessagebox", shuxiangall, false);

		// The lamp.
		GameObject dengObj = Obj("Deng");
		Deng deng = dengObj.AddComponent<Deng>();
		deng.ImageDeng = Obj("ImageDeng", dengObj).AddComponent<Image>();
		deng.TextDeng = Txt("TextDeng", dengObj);
		deng.ImageMM = Obj("ImageMM", dengObj, false);
		deng.TextImageMM = Txt("TextImageMM", deng.ImageMM);
		deng.Deng0 = new Sprite(); deng.Deng1 = new Sprite(); deng.Deng2 = new Sprite();

		// The fish-escape dialog.
		GameObject overMax = Obj("OverMaxDhk");
		OverMaxDhk overMaxDhk = overMax.AddComponent<OverMaxDhk>();
		Obj("OverMaxDhkxxk", overMax);
		GameObject llt = Obj("llt_max_dhk", overMax, false);
		Obj("OverMaxDhkPanel", llt).AddComponent<Button>().onClick.AddListener(overMaxDhk.OverMaxDhkPanelClick);
		Texts(llt, "OverMaxDhkText", "OverMaxDhkText1", "OverMaxDhkText2", "OverMaxDhkText3");
		Obj("Button", llt).AddComponent<Button>().onClick.AddListener(overMaxDhk.YesButtonClick);

		// The rod, the float and the fish.
		GameObject gan = Obj("gan");
		gan.AddComponent<PlayMakerFSM>();
		gan.AddComponent<Animator>();
		// The rod starts with the texture named shugan. Per the existing comment below, this is
		// one of the default names the rod textures carry.
		gan.AddComponent<Renderer>().material.mainTexture = Tex("shugan");
		FishingRod rod = gan.AddComponent<FishingRod>();
		rod.Dengvar = deng;
		rod.PopupBox = Obj("PopupBox");
		rod.PopupBox.AddComponent<PopupBox>();
		Obj("popxxk", rod.PopupBox, false);
		// Each rod's textures bear the names of the default ones ("shugan", "paogan Atlas_AtlasTexture0"…).
		foreach (System.Reflection.FieldInfo f in typeof(FishingRod).GetFields())
			if (f.FieldType == typeof(Texture)) f.SetValue(rod, Tex(f.Name.Substring(0, f.Name.LastIndexOf('_')).Replace("_Atlas_", " Atlas_")));

		GameObject yuObj = Obj("yu obj");
		yuObj.AddComponent<PlayMakerFSM>();
		GameObject piao = Obj("piao");
		piao.AddComponent<Animator>();

		// The scene's yushibuff and the tank come before bj1: its Start reads what theirs set up.
		GameObject yushibuffObj = Obj("yushibuff");
		yushibuff buff = yushibuffObj.AddComponent<yushibuff>();
		GameObject fishItemObj = Obj("FishItemvar");
		FishItem fishItem = fishItemObj.AddComponent<FishItem>();

		GameObject bj1 = Obj("bj1");
		FishingGame game = bj1.AddComponent<FishingGame>();
		GameObject payObj = Obj("BmobPayConsole");
		BmobPayConsole pay = payObj.AddComponent<BmobPayConsole>();
		GameObject bmobObj = Obj("bmob_con");
		bmobObj.AddComponent<cn.bmob.api.BmobUnity>();
		bmob_con bmob = bmobObj.AddComponent<bmob_con>();

		// The wiring comes after AddComponent. In Unity, Awake has already run by then, but Start
		// waits for the component's first frame, so Start sees every field set in the rest of
		// Build.
		buff.blvar = game;
		game.guanqiainfo = Asset("guanqiainfo");
		game.fishzero = Asset("fishzero");
		game.fishobjinfo = Asset("fishobjinfo");
		game.ExpTxt = Asset("exp");
		// Eighty-eight slots that stay null here, because an array of a class type starts with
		// null elements.
		game.fishObjs = new FishObjectInfo[88];
		game.var_sc_yunum = new int[25];
		game.FishItemvar = fishItem;
		game.yushibuffvar = buff;
		game.bmob_convar = bmob;
		game.BmobPayConsolevar = pay;
		game.top_tanchu = top_tanchu;
		game.LevelText = Txt("LevelText", exp).gameObject;
		game.Text_expbfb = Txt("Text_expbfb", exp).gameObject;
		game.Image_expfloat = Obj("Image_expfloat", exp);
		game.Image_expfloat.AddComponent<Image>();
		game.DHK_Pos_prefab = DHK_Pos;
		// Templates such as dhk_ok sit under prefabs. Their components, like DHK_OK, stay dormant
		// until a copy is put under an active parent.
		GameObject dhk = Obj("dhk_ok", prefabs);
		dhk.AddComponent<DHK_OK>();
		Txt("OkDhkText", dhk);
		game.dhk_ok_prefab = dhk;
		GameObject shuoming = Obj("Dhk_ShuoMing", prefabs);
		shuoming.AddComponent<Dhk_ShuoMing>();
		Texts(shuoming, "TextTitle", "TextContnet");
		game.Dhk_ShuoMing_prefab = shuoming;
		GameObject piaoBox = Obj("piao_box", prefabs);
		Texts(piaoBox, "Text_piao_box 1", "Text_piao_box 2");
		game.piao_box_fab = piaoBox;
		GameObject piaoBox2 = Obj("piao_box2", prefabs);
		Txt("Text_piao_box2", piaoBox2);
		game.piao_box_fab2 = piaoBox2;

		fishItem.blvar = game;
		fishItem.bmob_convar = bmob;
		fishItem.listinfo = Asset("fishitemlist");
		fishItem.shuichi_item_prefab = Obj("shuichi_item", prefabs);
		fishItem.shuixiangButton = Obj("shuixiangButton", canvas).AddComponent<Button>();
		fishItem.shuixiangButton.onClick.AddListener(fishItem.ShuiChuiButtonClick);
		fishItem.r_shui_gold = Txt("r_shui_gold", canvas);
		fishItem.r_shui_diamond = Txt("r_shui_diamond", canvas);
		fishItem.r_shui_maxhours = Txt("r_shui_maxhours", canvas);
		// Fills each slot of FishItem's own fishSprite array with a blank Sprite, whatever length
		// FishItem gave that array.
		for (int i = 0; i < fishItem.fishSprite.Length; i++) fishItem.fishSprite[i] = new Sprite();

		payOld.blvar = game;
		payOld.bmob_convar = bmob;
		payOld.yushibuffvar = buff;
		// Seven zeros, one per VIP slot of bmobpay_old.
		payOld.vip = new int[7];
		pay.blvar = game;
		pay.bmob_convar = bmob;
		pay.yushibuffvar = buff;
		bmob.blvar = game;
		bmob.yushibuffvar = buff;
		bmob.BmobPayConsolevar = pay;
		bmob.FishItemvar = fishItem;
		bmob.piao_box_fab = piaoBox;
		GameObject panelTop = Obj("Panel_top", prefabs);
		Txt("Text_myscore", panelTop);
		Obj("Panel_top_parent2", panelTop);
		Obj("Panel_top_parent3", panelTop);
		bmob.Panel_topPerfab = panelTop;
		bmob.ButtonTopPperfab = Obj("ButtonTop", prefabs);
		Texts(bmob.ButtonTopPperfab, "TextTopData1", "TextTopData2", "TextTopData3", "TextTopData4");
		GameObject topRow = Obj("HeiKengTopButton", prefabs);
		topRow.AddComponent<Button>();
		topRow.AddComponent<HeiKengUserButton>();
		bmob.HeiKengTopButtonPerfab = topRow;

		// The shop, opened under shop_pos as Canvas_shop(Clone).
		GameObject shop = Obj("Canvas_shop", prefabs);
		// The shop root carries GameItem, the type OverMaxDhk keeps as its shop template, and also
		// a second yushibuff. That second one is separate from the scene's own yushibuff on the
		// object of that name.
		overMaxDhk.shopprefab = shop.AddComponent<GameItem>();
		yushibuff shopBuff = shop.AddComponent<yushibuff>();
		shopBuff.DaoJuInfo = Asset("daoju");
		shopBuff.diamondIcon = new Sprite();
		shopBuff.goldIcon = new Sprite();
		shopBuff.HelpcontentText = Txt("HelpcontentText", shop);
		// The help text is set once here, on the template's Text.
		shopBuff.HelpcontentText.text = "鱼饵：基础鱼饵、中级鱼饵用金币购买，每次20个；商品饵在调饵盘里用原料调配。鱼饵只能勾选一种，中级和商品饵更容易钓到大鱼。\n"
			+ "汽水：用钻石购买，每次50瓶，可同时勾选几种：金币汽水多得金币，稀有度汽水多出稀有鱼，爆击汽水提高爆击，大鱼汽水多出大鱼，力量汽水收线更快。\n"
			+ "自动钓鱼器：用钻石购买，每次20个，勾选后亮灯提示上鱼，第3关起每次抛竿用掉一个（VIP5免费）。\n"
			+ "鱼竿：购买后勾选一根使用，好竿收线更快；最后两根竿买后可以继续升级。\n"
			+ "勾选的商品每次抛竿自动用掉一个，用完自动取消勾选。点购买并确认后扣除金币或钻石。";
		Txt("yuer_jiacheng_text", shop);
		ToggleGroup baits = shop.AddComponent<ToggleGroup>();
		ToggleGroup rods = Obj("rods", shop).AddComponent<ToggleGroup>();
		// Works out the shop's 21 toggles by number. Numbers 1-3 are baits: one group, so only one
		// can be on, plus a count text. Numbers 4-9 and 16-21 are rods in another group, and 5-9
		// and 16-21 also get a ButtonList image. Numbers 10-15 have no group, so several can be
		// on, plus a count text. For example, i=4 joins rods with no image or text, and i=12 is
		// ungrouped with shopGoodcountText12.
		for (int i = 1; i <= 21; i++)
		{
			Toggle t = Obj("ListToggle" + i, shop).AddComponent<Toggle>();
			// The new value is ignored, and ToggleSelect runs on every change. In a group, the
			// toggle switched off by another one firing also calls it.
			t.onValueChanged.AddListener(on => shopBuff.ToggleSelect());
			if (i <= 3) t.group = baits;
			if ((i >= 4 && i <= 9) || i >= 16) t.group = rods;
			if (i <= 3 || i >= 10 && i <= 15) Txt("shopGoodcountText" + i, shop);
			if ((i >= 5 && i <= 9) || i >= 16) Obj("ButtonList" + i, shop).AddComponent<Image>();
		}
		Texts(shop, "Textcon20", "Textcon21");
		Txt("goodsTitle", Obj("shopyesnodhk", shop, false));
		Obj("Yuer3ClickinfoBox", shop, false);
		GameObject box = Obj("box_yuer", shop, false);
		GameObject list = Obj("list_yuer", box);
		foreach (string n in new[] { "shangpinger", "zhiwudanbai", "dongwudanbai", "tianjiaji" }) Obj(n, list);
		Obj("PanelYuerMask", box, false);
		GameObject infoBox = Obj("YuerInfoBox", shop, false);
		Texts(Obj("YuerTextBox", infoBox), "rareYuerText", "hugeYuerText", "bigYuerText", "smallYuerText", "waitingYuerText", "jiyuYuerText",
			"liyuYuerText", "caoyuYuerText", "lianyuYuerText", "luoshiqingYuerText", "heiyuYuerText", "damahayuYuerText", "hualuYuerText",
			"yongyuYuerText", "haiyuYuerText");
		Texts(infoBox, "YuerNowCounText", "shangpingernum1", "shangpingernum2", "shangpingernum3", "shangpingernum4", "DiamondCounText", "GoldCounText");
		Texts(Obj("BuyBox", infoBox, false), "DiamondCounText1", "GoldCounText1");
		// Row template for the bait list. Its Button child carries YuerListButton, and the shop's
		// yushibuff receives the row as YuerListPrefab.
		GameObject row = Obj("YuerList", prefabs);
		row.AddComponent<YuerList>();
		Obj("Button", row).AddComponent<YuerListButton>();
		shopBuff.YuerListPrefab = row;

		// The pond competition.
		GameObject heikengPos = Obj("heikeng_pos", canvas);
		heikeng_pos pond = heikengPos.AddComponent<heikeng_pos>();
		GameObject heikeng = Obj("heikeng", prefabs);
		HeiKengController controller = heikeng.AddComponent<HeiKengController>();
		// The pond template nests list inside Panel, and its HeikengPayBox starts closed.
		Obj("list", Obj("Panel", heikeng));
		Obj("HeikengPayBox", heikeng, false);
		GameObject child = Obj("HeiKengyuanChild", prefabs);
		child.AddComponent<HeiKengyuanChild>();
		child.AddComponent<Button>();
		controller.HeiKengyuanChild = child;
		GameObject top = Obj("HeiKengTop", prefabs);
		top.AddComponent<HeiKengTop>();
		for (int i = 1; i <= 5; i++) Obj("HeiKengTopprent" + i, top);
		controller.HeiKengTopPrefab = top;
		// The same HeiKengTop template, with its five HeiKengTopprent children, is given both to
		// the controller and to heikeng_pos.
		pond.PrefabHeiKeng = heikeng;
		pond.HeiKengTopPrefab = top;
		GameObject table = Obj("HeiKengTable");
		HeiKengTable heiKengTable = table.AddComponent<HeiKengTable>();
		heiKengTable.DateTimerText = Txt("DateTimerText", canvas);
		heiKengTable.FishNum50Text = Txt("FishNum50Text", canvas);
		heiKengTable.blvar = game;
		heiKengTable.bmob_convar = bmob;
		// LoadingObject carries the LevelLoader that receives LoadNextLevel to load scene 1.
		Obj("LoadingObject").AddComponent<LevelLoader>();

		// The rest of the scene's objects.
		yuObj.AddComponent<getbjfloat>().blvar = game;
		yuObj.GetComponent<getbjfloat>().yushibuffvar = buff;
		PiaoAnimaEvent piaoEvent = piao.AddComponent<PiaoAnimaEvent>();
		piaoEvent.Dengvar = deng;
		piaoEvent.blvar = game;
		piaoEvent.yushibuffvar = buff;
		overMaxDhk.PiaoAnimaEventvar = piaoEvent;
		piao.AddComponent<PiaoAnimaEvent2>();
		GameObject fishes = Obj("fishes", yuObj);
		// Each line of the fish table makes one inactive child of fishes, named by the line's
		// second '|' field and carrying FishAnimaEvent. For example, the line "x|fishA|y" makes
		// the child fishA. This relies on fishobjinfo having loaded.
		foreach (string line in game.fishobjinfo.text.Split('\n'))
			Obj(line.Split('|')[1], fishes, false).AddComponent<FishAnimaEvent>();
		Obj("cloud").AddComponent<cloud>();
		Obj("bird").AddComponent<bird>();
		GameObject mainObj = Obj("MainManager");
		Obj("bg_pos");
		MainManager main = mainObj.AddComponent<MainManager>();
		// Finds MainManager's public fields bgprefab1 to bgprefab11 by name through reflection and
		// sets each to its template, bg1 to bg11.
		for (int i = 1; i <= 11; i++)
			typeof(MainManager).GetField("bgprefab" + i).SetValue(main, Obj("bg" + i, prefabs));
		fishItemObj.AddComponent<fishitemtest>().perfabtest = Obj("fishitem", prefabs);
		canvasPay.AddComponent<Canvas_pay>();
		Obj("adcon").AddComponent<adcon>();
		Obj("AdsController").AddComponent<AdsController>();
		Obj("jiaocheng").AddComponent<NewBehaviourScript>();
		Obj("bianshe").AddComponent<bianshetest>();
		GameObject payButton = Obj("PayButton", canvas);
		payButton.AddComponent<Button>();
		payButton.AddComponent<PayButtonClick>();
		payButton.AddComponent<PayButtonClick1>();
		Obj("LoadLevel").AddComponent<LoadLevelOnClick>();
		// The last step of Build: top_tanchu's PlayMakerFSM and ButtonClickGlobal come alive only
		// now, after every other object of the scene exists.
		top_tanchu.SetActive(true);
	}
}
