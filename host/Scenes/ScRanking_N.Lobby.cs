// Scene builder of scRanking_N, the Lobby group: UIManager, the popup hub, the anchors, the ranking screen, options and tutorial overlays.
using UnityEngine;
using static SceneKit;

static partial class ScRanking_N
{
	// A clickable object: a sprite the screen shows.
	static GameObject Button(GameObject parent, string name, bool active = true)
	{
		return Child<UISprite>(parent, name, active).gameObject;
	}

	static UISprite Sprite(GameObject parent, string name, bool active = true) { return Child<UISprite>(parent, name, active); }

	static partial void Lobby(GameObject root)
	{
		// UIManager first and PopUpManger second: their Start publishes the statics the others read.
		UIManager ui = Child<UIManager>(root, "UIManager");

		PopUpManger pop = Child<PopUpManger>(root, "PopUpManager");
		pop.BlackOut = Sprite(pop.gameObject, "BlackOut", false);
		pop.BlackOut2 = Sprite(pop.gameObject, "BlackOut2", false);
		pop.MessagePopupObj = Sprite(pop.gameObject, "MessagePopup", false).gameObject;
		pop.MessageLabel = Label(pop.MessagePopupObj, "MessageLabel");
		Add<PopUpEvent>(Button(pop.MessagePopupObj, "Btn_OK")).type = 1;
		Add<PopUpEvent>(Button(pop.MessagePopupObj, "Btn_Cancel")).type = 2;
		pop.EndPopUp = Sprite(pop.gameObject, "EndPopUp", false).gameObject;
		pop.ServerCommuncationUI = Sprite(pop.gameObject, "ServerCommunicationPopup", false).gameObject;
		Add<PopUpEvent>(Button(pop.ServerCommuncationUI, "Btn_ServerOK")).type = 1;

		MainManagerCtrl main = Child<MainManagerCtrl>(root, "MainManager");

		// The top bar: the ranking screen's script with the user's money, lives and the lobby's buttons.
		GameObject rankObj = Obj("RankingManager", root);
		RankingCtrl rank = Add<RankingCtrl>(rankObj);
		Add<RankCharImageCtrl>(rankObj);
		rank.gold = Label(rankObj, "Gold");
		rank.ruby = Label(rankObj, "Ruby");
		rank.life = Label(rankObj, "Life");
		rank.Counttimelab = Label(rankObj, "LifeTime").gameObject;
		rank.HaveDekaronNumber = Label(rankObj, "DekaronNumber");

		main.anchor_Rank = Obj("Anchor_Rank", root);
		main.anchor_Char = Obj("Anchor_Char", root, false);
		main.anchor_Shop = Obj("Anchor_Shop", root, false);
		main.anchor_Stage = Obj("Anchor_Stage", root, false);
		GameObject[] pops = new GameObject[4];
		for (int i = 0; i < 4; i++) pops[i] = Obj("Anchor_Pop_Group" + (i + 1), root, false);

		// The ranking screen: the character, the friendship gauge and the friends' ranking rows.
		GameObject rankAnchor = main.anchor_Rank;
		rank.username = Sprite(rankAnchor, "CharName");
		rank.level = Label(rankAnchor, "Level");
		rank.hp = Label(rankAnchor, "HP");
		rank.attack = Label(rankAnchor, "Attack");
		rank.attackSpeed = Label(rankAnchor, "AttackSpeed");
		rank.magazine = Label(rankAnchor, "Magazine");
		GameObject panel = Obj("RankPanel", rankAnchor);
		Set(rank, "RankPanel", panel);
		rank.FriendShipScoreLabel = Label(panel, "FriendShipScore");
		rank.FriendShipSlider = Child<UISlider>(panel, "FriendShipSlider");
		rank.MsgNewSprite = Sprite(panel, "MsgNew");
		Set(rank, "rankingRowParentObj", Obj("RankList", panel));
		GameObject row = Prefab("RankRow");
		// The heart button's background and badge come first: LifeSendMsg greys the row's second sprite, with or without a medal.
		GameObject invite = Button(row, "InviteBtn");
		Add<BoxCollider>(invite);
		Sprite(invite, "FontIma");
		Label(row, "name");
		Child<UITexture>(row, "Sprite (icon)");
		Sprite(row, "Sprite (medal)");
		Label(row, "score");
		Label(row, "rank");
		Set(rank, "rankingRow", row);
		Add<ConnectionServer>(Button(panel, "Btn_ConnectionServer"));

		// RankCommonBtnCtrl: one script for the lobby's buttons, the type picks the action.
		string[,] commons = { { "Btn_Life", "LIFE" }, { "Btn_Coin", "COIN" }, { "Btn_Ruby", "RUBY" }, { "Btn_MoreGame", "MOREGAME" },
			{ "Btn_Char", "CHAR" }, { "Btn_Shop", "SHOP" }, { "Btn_ItemSkill", "ITEMSKILL" }, { "Btn_Pet", "PET" } };
		for (int i = 0; i < commons.GetLength(0); i++)
		{
			RankCommonBtnCtrl b = Add<RankCommonBtnCtrl>(Button(i < 4 ? rankObj : rankAnchor, commons[i, 0]));
			b.type = commons[i, 1];
			b._AnchorPopGroup1 = pops[0];
			b._AnchorPopGroup2 = pops[1];
			b._AnchorPopGroup3 = pops[2];
			b.Rank = rankAnchor;
		}

		// The rank tab: back to the ranking anchor, showing again the two mode buttons that the stage map hides.
		RankingButtonsCtrl rankTab = Add<RankingButtonsCtrl>(Button(rankObj, "Btn_Rank"));
		rankTab.button = new GameObject[] { Button(rankAnchor, "Btn_NormalMode"), Button(rankAnchor, "Btn_ChallengeMode") };

		// Tutorial overlays, shared by TutorialManger and the stage screen's StageTutorialActive; buttons 1..9 close theirs.
		GameObject tutorials = Obj("Anchor_Tutorial", root);
		TutorialManger tutorial = Add<TutorialManger>(tutorials);
		StageTutorialActive stageTutorial = Child<StageTutorialActive>(tutorials, "StageTutorial");
		tutorial.stageTutorial = stageTutorial;
		for (int i = 1; i <= 15; i++)
		{
			UISprite overlay = Sprite(tutorials, "Tutorial" + i, false);
			Set(tutorial, "Tutorial" + i, overlay);
			Set(stageTutorial, "Tutorial" + i, overlay);
			if (i <= 9) OnClick(Button(overlay.gameObject, "Btn_Tutorial" + i), tutorial, "BtnEvent_Toturial" + i);
		}
		// The help button in the top bar opens the overlay of the screen shown (UIManager.help_type).
		Add<TutorialActive>(Button(rankObj, "Btn_Help"));

		// Options: the button opens and closes the window; the window's own buttons are hooked by Option.Start, the rest here.
		GameObject window = Sprite(root, "Option", false).gameObject;
		Option option = Add<Option>(window);
		OptionAtive optionBtn = Add<OptionAtive>(Button(rankObj, "Btn_Option"));
		optionBtn.obj = window;
		option.OptionAtc = optionBtn;
		// Each switch: Btn_EffectOn ... Btn_VibeOff, with its sprite and font (fields EffectOn, EffectOnSprite, EffectOnFont ...).
		foreach (string kind in new[] { "Effect", "Music", "Vibe" })
			foreach (string state in new[] { "On", "Off" })
			{
				GameObject button = Button(window, "Btn_" + kind + state);
				Set(option, kind + state, button);
				Set(option, kind + state + "Sprite", button.GetComponent<UISprite>());
				Set(option, kind + state + "Font", Sprite(button, kind + state + "Font"));
			}
		option.Open1 = Sprite(window, "EffectOpen").gameObject;
		option.Open2 = Sprite(window, "MusicOpen").gameObject;
		option.Open3 = Sprite(window, "VibeOpen").gameObject;
		option.ResetBtn = Button(window, "Btn_Reset");
		option.SaveBtn = Button(window, "Btn_Save");
		OnClick(Button(window, "Btn_LogOut"), option, "BtnEvent_LogOut");
		OnClick(Button(window, "Btn_DropOut"), option, "BtnEvent_DropOut");
		OnClick(Button(window, "Btn_Customer"), option, "BtnEvent_Customer");

		// UIManager's own references; UIManager.Start reads a component off each of these objects.
		ui.obj15 = window;
		ui.obj21 = pops[0];
		ui.obj22 = pops[2];
		ui.TutorialOBJ = tutorials;
	}
}
