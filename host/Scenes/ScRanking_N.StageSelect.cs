// Scene builder of scRanking_N, the StageSelect group: the mode buttons (StageModeSelect), the stage map with its 20 level
// buttons (ChangeMap, ChangeLev), the pre-stage screen (buff toggles ItemButton, StageSelectController arrows,
// SelectStageBtnCtrl STAGE/BACK/START/SETTING/SELECT), and the stage result popup that PopUpManger.GameScoreRuselt
// opens when a run comes back (its buttons run ShopBuy_CancelBtn.SaveScore).
using UnityEngine;
using static SceneKit;

static partial class ScRanking_N
{
	static partial void StageSelect(GameObject root)
	{
		UIManager ui = root.transform.Find("UIManager").GetComponent<UIManager>();
		PopUpManger pop = root.transform.Find("PopUpManager").GetComponent<PopUpManger>();
		MainManagerCtrl main = root.transform.Find("MainManager").GetComponent<MainManagerCtrl>();

		// The start animation START and BACK play.
		GameObject ready = Obj("Start_ReadySmooth", root);
		Add<Animation>(ready);
		ui.obj9 = ready;

		// The pre-stage screen (anchor 2): the stage and its difficulty, the buffs, the skip items of the relay, START.
		GameObject pre = main.anchor_Shop;
		GameObject stageName = Obj("StageNameObj", pre);
		UISprite stageImage = Sprite(stageName, "StageImage");
		UILabel stageLabel = Label(stageName, "StageName");
		UISprite stageLev = Sprite(stageName, "StageLev");
		string[] arrows = { "Btn_StagePrev", "Btn_StageNext", "Btn_LevPrev", "Btn_LevNext" };
		StageSelectController[] selects = new StageSelectController[4];
		for (int i = 0; i < 4; i++)
		{
			selects[i] = Add<StageSelectController>(Button(stageName, arrows[i]));
			selects[i].StageSelect = i;
			selects[i].Stage = stageImage;
			selects[i].StageName = stageLabel;
			selects[i].StageLev = stageLev;
		}
		ui.obj17 = selects[0].gameObject;

		UILabel intro = Label(pre, "Item_Intro");
		GameObject[] skips = new GameObject[3];
		for (int i = 0; i < 3; i++) skips[i] = Buff(pre, "NextLev" + (i + 1), 48 + i, intro, false);
		foreach (int item in new[] { 37, 38, 39, 40, 41, 42, 43, 44 }) Buff(pre, "Item" + item, item, intro, true);
		foreach (GameObject skip in skips)
		{
			ItemButton b = skip.GetComponent<ItemButton>();
			b.SkipObj1 = skips[0];
			b.SkipObj2 = skips[1];
			b.SkipObj3 = skips[2];
		}
		GameObject dekaron = Obj("DekaronTrans", pre, false);
		UILabel dekaronNum = Label(dekaron, "DekaronNum");

		SelectStageBtnCtrl start = StageButton(pre, "Btn_Start", "START");
		start.PopupMessageDekaron = "No challenge tickets left.";
		StageButton(pre, "Btn_Back", "BACK");
		SelectStageBtnCtrl select = StageButton(pre, "Btn_Select", "SELECT");
		select.startbtnCtrl = start;
		select.stageViewTxt = Label(select.gameObject, "StageView", "scStage01");

		// The stage map (anchor 3): a button per level, open up to the user's LevNum; every fifth is a boss level.
		GameObject stageMap = main.anchor_Stage;
		ChangeMap map = Child<ChangeMap>(stageMap, "ChangeMap");
		map.Biaoji = new GameObject[20];
		map.AnN = new UISprite[20];
		map.AnBox = new GameObject[20];
		for (int i = 0; i < 20; i++)
		{
			GameObject level = Button(map.gameObject, "Lev" + (i + 1).ToString("00"));
			Add<BoxCollider>(level);
			ChangeLev lev = Add<ChangeLev>(level);
			lev.SenceType = 1;
			lev.Levtype = i + 1;
			map.AnBox[i] = level;
			map.AnN[i] = level.GetComponent<UISprite>();
			map.Biaoji[i] = Sprite(level, "Biaoji", false).gameObject;
		}
		GameObject start2 = Sprite(stageMap, "Start2", false).gameObject;
		StageButton(stageMap, "Btn_MapBack", "BACK");
		StageButton(stageMap, "Btn_Setting", "SETTING");
		StageButton(stageMap, "Btn_St1", "STAGE");
		map.lev = new GameObject[] { selects[2].gameObject, selects[3].gameObject };
		ui.obj27 = map.gameObject;

		// The mode buttons of the ranking screen: normal opens the stage map, challenge (relay) the pre-stage with skips.
		GameObject[] modes = { main.anchor_Rank.transform.Find("Btn_NormalMode").gameObject, main.anchor_Rank.transform.Find("Btn_ChallengeMode").gameObject };
		for (int i = 0; i < 2; i++)
		{
			StageModeSelect mode = Add<StageModeSelect>(modes[i]);
			mode.Type = i;
			mode.button = modes;
			mode.start2 = start2;
			mode.NextLev1 = skips[0];
			mode.NextLev2 = skips[1];
			mode.NextLev3 = skips[2];
			mode.StagenameObj = stageName;
			mode.DekaronTrans = dekaron;
			mode.DekaronNum = dekaronNum;
			mode.lev = map.lev;
			mode.LevBtn = map.gameObject;
			mode.Name = Sprite(modes[i], "ModeName");
		}

		Result(root, ui, pop);
	}

	// A buff toggle (or a skip item): its price row in ConstShop is myItemNum; selectItem greys or lights its children.
	static GameObject Buff(GameObject parent, string name, int item, UILabel intro, bool active)
	{
		GameObject go = Button(parent, name, active);
		Sprite(go, "Sprite1");
		Add<BoxCollider>(Sprite(go, "Check").gameObject);
		Label(go, "Item_Pay");
		Sprite(go, "1");
		ItemButton b = Add<ItemButton>(go);
		b.myItemNum = item;
		b.Item_Intro = intro;
		b.itemCountLabel = Label(go, "Count", "x0");
		b.pay_Label = Label(go, "PayLabel");
		b.pay_Label.gameObject.SetActive(false);
		return go;
	}

	static SelectStageBtnCtrl StageButton(GameObject parent, string name, string type)
	{
		SelectStageBtnCtrl b = Add<SelectStageBtnCtrl>(Button(parent, name));
		b.TYPE = type;
		return b;
	}

	// The clear popup: score, gold, level and the exp gauge, the reward boxes, the level-up panel, and the buttons to the
	// stage map (ClearType 0), the shop (1) or the next level (2).
	static void Result(GameObject root, UIManager ui, PopUpManger pop)
	{
		GameObject clear = Obj("ClearPopUp", pop.gameObject, false);
		pop.ClearPopUpObj = clear;
		pop.ClearInfo = Obj("ClearInfo", clear);
		pop.ClearScore = Label(pop.ClearInfo, "ClearScore");
		pop.ClearGold = Label(pop.ClearInfo, "ClearGold");
		pop.ClearLev = Label(pop.ClearInfo, "ClearLev");
		pop.ClearExpGauge = Child<UISlider>(pop.ClearInfo, "ClearExpGauge");
		pop.box = new GameObject[4];
		pop.showNum = new UILabel[4];
		for (int i = 0; i < 4; i++)
		{
			pop.box[i] = Child<UISlicedSprite>(clear, "Box" + (i + 1), false).gameObject;
			pop.showNum[i] = Label(clear, "ShowNum" + (i + 1));
			pop.showNum[i].gameObject.SetActive(false);
		}
		Add<UISlicedSprite>(pop.showNum[2].gameObject);
		pop.HuiZhuangTU = pop.box[1].GetComponent<UISlicedSprite>();
		pop.LevelUpInfo = Obj("LevelUpInfo", clear, false);
		pop.Level = Label(pop.LevelUpInfo, "Level");
		pop.LevelGold = Label(pop.LevelUpInfo, "LevelGold");
		pop.LevelRuby = Label(pop.LevelUpInfo, "LevelRuby");
		pop.LevelUpShine = Sprite(pop.LevelUpInfo, "LevelUpShine");
		string[] buttons = { "Btn_ClearMap", "Btn_ClearShop", "Btn_ClearNext" };
		for (int i = 0; i < 3; i++)
		{
			ShopBuy_CancelBtn b = Add<ShopBuy_CancelBtn>(Button(clear, buttons[i]));
			b.type = 5;
			b.ClearType = i;
		}
		GameObject smooth = Sprite(clear, "ClearSmooth").gameObject;
		Add<Animation>(smooth);
		GameObject smooth2 = Sprite(clear, "ClearSmooth2", false).gameObject;
		Add<Animation>(smooth2);
		ui.obj19 = smooth;
		ui.obj20 = smooth2;
	}
}
