// Scene builder of scRanking_N, the Characters group: the character panel (ChangeRole, ShopCharSelBtnManager and its cards,
// the level view with CharacterUpGrade, one-click max), the gift bags (BoxClick, GiftButtonClick) and their lobby references.
using UnityEngine;
using static SceneKit;

static partial class ScRanking_N
{
	static partial void Characters(GameObject root)
	{
		UIManager ui = root.transform.Find("UIManager").GetComponent<UIManager>();
		PopUpManger pop = root.transform.Find("PopUpManager").GetComponent<PopUpManger>();
		RankingCtrl rank = root.transform.Find("RankingManager").GetComponent<RankingCtrl>();
		GameObject group2 = root.transform.Find("Anchor_Pop_Group2").gameObject;

		// The character panel, popup group 2's tab 0 (RankCommonBtnCtrl "CHAR" opens the group): ChangeRole.OnEnable runs on each opening.
		ShopPopBtnManagerGroup2 tabs = group2.GetComponent<ShopPopBtnManagerGroup2>();
		GameObject panel = tabs.panel_Char = Obj("Panel_Char", group2);
		ChangeRole role = Add<ChangeRole>(panel);
		ShopCharSelBtnManager mgr = Add<ShopCharSelBtnManager>(panel);
		tabs.manager = mgr;
		role.manager = mgr;
		role.left = Button(panel, "left");
		role.right = Button(panel, "right");
		role.rolename = Sprite(panel, "RoleName");
		role.weapenspr = Sprite(panel, "WeaponIcon");
		role.pet = Sprite(panel, "PetIcon");
		// Seven views: 0-3 the owned Rosy, Ryn, Rina, Max; 4-6 the locked Ryn, Rina, Max.
		GameObject[] roles = new GameObject[7];
		for (int i = 0; i < 7; i++) roles[i] = Sprite(panel, "Role" + i, i == 0).gameObject;
		role.roleSpr = roles;
		role.LevBtn = Button(panel, "Btn_Level");
		role.GoingBtn = Button(panel, "Btn_Going");
		// The buy buttons of the locked views (Rina's is the other one) open the buy confirm.
		role.BuyBtn = Button(panel, "Btn_Buy", false);
		role.buyRain = Button(panel, "Btn_BuyRina", false);
		OnClick(role.BuyBtn, role, "OpenPopUp");
		OnClick(role.buyRain, role, "OpenPopUp");
		OneClickUPMax max = Add<OneClickUPMax>(Button(panel, "Btn_OneClickMax"));
		role.OneupButton = max.gameObject;

		// The four character cards: each selects its character when owned, else offers it.
		SelectCharCtrl select = Add<SelectCharCtrl>(panel);
		select.charBtns = new GameObject[4];
		string[] names = { "Rosy", "Ryn", "Rina", "Max" };
		for (int i = 0; i < 4; i++)
		{
			ShopCharSelBtnCtrl card = Add<ShopCharSelBtnCtrl>(Button(panel, "Card_" + names[i]));
			card.manager = mgr;
			card.type = i;
			select.charBtns[i] = card.gameObject;
			int n = i + 1;
			Set(mgr, "btnBg" + n, Sprite(card.gameObject, "Bg"));
			Set(mgr, "btnChk" + n, Sprite(card.gameObject, "Check", false).gameObject);
			Set(mgr, "label" + n, Label(card.gameObject, "Label"));
			Set(mgr, "charBg" + n, Sprite(card.gameObject, "CharBg"));
			Set(mgr, "Intro_" + names[i].ToUpper(), Label(card.gameObject, "Intro"));
			Set(mgr, "ChaLevel" + n, Label(card.gameObject, "Level"));
			Set(mgr, "buyIcon" + names[i], Sprite(card.gameObject, "BuyIcon").gameObject);
			if (i == 0) continue;
			Set(mgr, "Hold" + names[i] + "_B", Sprite(card.gameObject, "HoldB").gameObject);
			Set(mgr, i == 3 ? "HoldMax_c" : "Hold" + names[i] + "_C", Sprite(card.gameObject, "HoldC").gameObject);
		}
		mgr.BuyBtn = role.BuyBtn;
		mgr.OneupButton = max.gameObject;
		// The stats view and the level view: RoleModel switches between them (Btn_Level, Btn_Back); the stats are the lobby's labels.
		RoleModel model = Add<RoleModel>(Obj("RoleModel", panel));
		model.Btn_level = role.LevBtn;
		model.MessionView = mgr.Rolemess = Obj("MessionView", panel);
		model.move = Button(model.MessionView, "Btn_Move");
		model.LevelView = mgr.lev_message = Obj("LevelView", panel, false);
		GameObject view = model.LevelView;
		model.Btn_Back = Button(view, "Btn_Back");
		mgr.lev = model.rolelev = rank.level;
		mgr.hp = model.rolehp = rank.hp;
		mgr.at = model.roleat = rank.attack;
		mgr.ats = model.roleats = rank.attackSpeed;
		mgr.ma = model.rolemaz = rank.magazine;
		mgr.spritename = rank.username;
		model.Upgradebtn = Add<UIImageButton>(Button(view, "Btn_Upgrade"));
		Sprite(model.Upgradebtn.gameObject, "Background");
		model.OneUpgold = Label(view, "OneUpGold");
		foreach (string stat in new[] { "lev", "hp", "at", "ats", "maz" })
		{
			Set(model, "now" + stat, Label(view, "now" + stat));
			Set(model, "next" + stat, Label(view, "next" + stat));
		}

		// The upgrade button levels up by one; the lobby's ReturnOnMax (one-click max paid) writes the same view.
		CharacterUpGrade up = Add<CharacterUpGrade>(model.Upgradebtn.gameObject);
		up.type = 0;
		up.Upgradebtn = mgr.Upgradebtn = rank.Upgradebtn = model.Upgradebtn;
		up.OneupButton = rank.OneupButton = max.gameObject;
		up.OneUpgold = mgr.OneUpgold = rank.OneUpgold = model.OneUpgold;
		up.nowlev = mgr.nowlev = rank.nowlev = model.nowlev;
		up.nowhp = mgr.nowhp = rank.nowhp = model.nowhp;
		up.nowat = mgr.nowat = rank.nowat = model.nowat;
		up.nowats = mgr.nowats = rank.nowats = model.nowats;
		up.nowmaz = mgr.nowmaz = rank.nowmaz = model.nowmaz;
		up.Nhp = model.nextlev;
		up.Nhp2 = mgr.nexthp = rank.Nhp2 = model.nexthp;
		up.Nhp3 = mgr.nextat = rank.Nhp3 = model.nextat;
		up.Nhp4 = mgr.nextats = rank.Nhp4 = model.nextats;
		up.Nhp5 = mgr.nextmaz = rank.Nhp5 = model.nextmaz;

		// The gift bags: a box on the ranking screen opens each (BoxClick), the bag's button buys it (GiftButtonClick).
		GameObject rankAnchor = root.transform.Find("Anchor_Rank").gameObject;
		string[] boxes = { "Box_Ryn", "Box_Rina", "Box_Max" };
		string[] bags = { "GiftRainbagObj", "GiftRanbagObj", "GiftMaxbagObj" };
		GameObject[] boxObjs = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			BoxClick box = Add<BoxClick>(Button(rankAnchor, boxes[i]));
			box.GiftBoxtype = i;
			boxObjs[i] = box.gameObject;
			GameObject bag = Obj(bags[i], pop.gameObject, false);
			Set(pop, bags[i], bag);
			GiftButtonClick gift = Add<GiftButtonClick>(Button(bag, "Btn_BuyGift"));
			gift.GiftbuyType = i + 1;
			gift.PlayerSprite = roles;
			gift.OnmaxButton = max.gameObject;
			Add<CloseNotOpen>(Button(bag, "Btn_Close"));
		}

		// The shop's buy confirm selects the bought character on this panel's manager.
		pop.PopupObj.transform.Find("Btn_OK").GetComponent<ShopBuy_CancelBtn>().manager = mgr;

		// UIManager's character references (published by its Start).
		ui.obj = panel;
		ui.obj24 = role.BuyBtn;
		ui.obj25 = role.LevBtn;
		ui.obj26 = role.GoingBtn;
		ui.obj29 = roles;
		ui.obj30 = boxObjs[0];
		ui.obj31 = boxObjs[1];
		ui.obj32 = boxObjs[2];
		ui.obj33 = role.buyRain;
	}
}
