// Scene builder of scRanking_N, the Inventory group: the draws (popup group 2's pluck buttons, the shop's box tab), the inventory
// of weapons, pets and skills (popup group 3), strengthen and remodel (popup group 4), and their popups.
using UnityEngine;
using static SceneKit;

static partial class ScRanking_N
{
	static partial void Inventory(GameObject root)
	{
		UIManager ui = root.transform.Find("UIManager").GetComponent<UIManager>();
		PopUpManger pop = root.transform.Find("PopUpManager").GetComponent<PopUpManger>();
		RankingCtrl rank = root.transform.Find("RankingManager").GetComponent<RankingCtrl>();
		GameObject rankAnchor = root.transform.Find("Anchor_Rank").gameObject;
		GameObject group1 = root.transform.Find("Anchor_Pop_Group1").gameObject;
		GameObject group2 = root.transform.Find("Anchor_Pop_Group2").gameObject;
		GameObject group3 = root.transform.Find("Anchor_Pop_Group3").gameObject;
		GameObject group4 = root.transform.Find("Anchor_Pop_Group4").gameObject;

		// The popup hub's money labels are the top bar's.
		pop.Gold = rank.gold;
		// These are the same UILabel objects that RankingCtrl holds, so anything the popup hub
		// writes to Gold or Ruby shows in the top bar without a second update.
		pop.Ruby = rank.ruby;
		// The draw result (OK = type 4), the strengthen confirm (OK = type 12, Cancel = 13), the success popup (OK = type 6).
		pop.PluckPopupObj = Obj("PluckPopupObj", pop.gameObject, false);
		pop.PluckPopUpIcon = Child<UISlicedSprite>(pop.PluckPopupObj, "PluckPopUpIcon");
		pop.PluckLabel = Label(pop.PluckPopupObj, "PluckLabel");
		Add<ShopBuy_CancelBtn>(Button(pop.PluckPopupObj, "Btn_PluckOK")).type = 4;
		pop.StrongPopUpObj = Obj("StrongPopUpObj", pop.gameObject, false);
		pop.StrLabel = Label(pop.StrongPopUpObj, "StrLabel");
		Add<ShopBuy_CancelBtn>(Button(pop.StrongPopUpObj, "Btn_StrongOK")).type = 12;
		Add<ShopBuy_CancelBtn>(Button(pop.StrongPopUpObj, "Btn_StrongCancel")).type = 13;
		GameObject success = pop.SucessPopupObj = Obj("SucessPopupObj", pop.gameObject, false);
		pop.SucessPopupIcon = Sprite(success, "SucessPopupIcon");
		pop.SucessPopupFrame = Sprite(success, "SucessPopupFrame");
		pop.sucessItemName = Label(success, "ItemName");
		pop.sucessAtk = Label(success, "Atk");
		pop.sucessSpeed = Label(success, "Speed");
		pop.sucessSpecial = Label(success, "Special");
		pop.sucessOption = Label(success, "Option");
		pop.ExpGauge = Child<UISlider>(success, "ExpGauge");
		pop.Strong = Obj("Strong", success);
		pop.Remodel = Obj("Remodel", success);
		Add<ShopBuy_CancelBtn>(Button(success, "Btn_SucessOK")).type = 6;
		// The level-up effect, which the stage result shares.
		ui.obj10 = Obj("LevelSmooth", root, false);
		// Obj makes LevelSmooth inactive, and the Animation component is attached here so that
		// whatever later shows obj10 has a component to play on.
		Add<Animation>(ui.obj10);

		// Popup group 2, tabs 0 characters (panel_Char and manager are the characters group's), 1 draws, 2 skills, 3 medals.
		ShopPopBtnManagerGroup2 shop2 = Add<ShopPopBtnManagerGroup2>(group2);
		// Only the panels of tabs 1 to 3 are made here, all inactive; tab 0's panel belongs to the
		// characters group.
		shop2.panel_ItemPet = Obj("Panel_ItemPet", group2, false);
		shop2.panel_Skill = Obj("Panel_Skill", group2, false);
		shop2.panel_Medal = Obj("Panel_Medal", group2, false);
		string[] tabs2 = { "Tab_Char", "Tab_Draw", "Tab_Skill", "Tab_Medal" };
		for (int i = 0; i < 4; i++)
		{
			ShopPopBtnCtrlGroup2 tab = Add<ShopPopBtnCtrlGroup2>(Button(group2, tabs2[i]));
			tab.id = i;
			// The field name is built from the index: i = 0 stores Tab_Char's sprite in
			// bgSprite01, and i = 3 stores Tab_Medal's in bgSprite04.
			Set(shop2, "bgSprite0" + (i + 1), tab.GetComponent<UISprite>());
		}
		// The close button reuses the tab script but is told apart by a string type rather than an
		// id.
		Add<ShopPopBtnCtrlGroup2>(Button(group2, "Btn_CloseGroup2")).type = "CLOSE";
		// Btn_SkillBuy1 gets type 0 and Btn_SkillBuy2 gets type 1.
		for (int i = 0; i < 2; i++) Add<ShopSkillBuyBtn>(Button(shop2.panel_Skill, "Btn_SkillBuy" + (i + 1))).type = i;

		// The four pluck buttons: each asks first, then draws with its coupon while one is left, else for ruby or gold.
		ShopItemPluckBtnManager pluck = Add<ShopItemPluckBtnManager>(shop2.panel_ItemPet);
		// Columns per row: button object, component type name, text field on that component,
		// confirm text, and the base name of shop2's price and currency fields.
		string[,] plucks = { { "Btn_HighItem", "ShopHighItemPluckBtn", "BuyHigeItemText", "Draw a high-grade weapon?", "HighItem" },
			{ "Btn_NomalItem", "ShopNomalItemPluckBtn", "BuyNomalItemText", "Draw a weapon?", "NomalItem" },
			{ "Btn_HighPet", "ShopHighPetPluckBtn", "BuyHighPetText", "Draw a high-grade pet?", "HighPet" },
			{ "Btn_NomalPet", "ShopNomalPetPluckBtn", "BuyNomalPetText", "Draw a pet?", "NomalPet" } };
		for (int i = 0; i < 4; i++)
		{
			GameObject btn = Button(shop2.panel_ItemPet, plucks[i, 0]);
			// The type is looked up by its assembly-qualified name in the Game assembly;
			// Type.GetType returns null if no such type exists there.
			Component script = btn.AddComponent(System.Type.GetType(plucks[i, 1] + ", Game"));
			// All four pluck scripts share the one ShopItemPluckBtnManager on Panel_ItemPet.
			Set(script, "m_PluckManger", pluck);
			Set(script, plucks[i, 2], plucks[i, 3]);
			// For row 0 this fills shop2.HighItem with the button's Price label and, on the next
			// line, shop2.HighItemSp with its Currency sprite.
			Set(shop2, plucks[i, 4], Label(btn, "Price"));
			Set(shop2, plucks[i, 4] + "Sp", Sprite(btn, "Currency"));
		}

		// The shop's box tab: Btn1 30 ruby, Btn2 5000 gold, Btn3 60 ruby; the boxes (named 1, 2, 3) open by themselves or by a tap.
		GameObject boxPanel = group1.GetComponent<ShopPopBtnManager>().panel_Box;
		// The box tab has its own ShopItemPluckBtnManager on Panel_Box, separate from the one on
		// Panel_ItemPet.
		BoxModel box = Add<BoxModel>(boxPanel);
		box.m_PluckManger = Add<ShopItemPluckBtnManager>(boxPanel);
		box.choujiangjiemian = Obj("ChouView", boxPanel, false);
		// For i = 2 this sets box.Btn2, makes sprite "2" drawing bg_BX2, stores it as box2 and
		// boxs2, and gives its OpenBox type 1.
		for (int i = 1; i <= 3; i++)
		{
			Set(box, "Btn" + i, Button(boxPanel, "Btn" + i));
			UISprite boxSprite = Sprite(box.choujiangjiemian, i.ToString());
			boxSprite.spriteName = "bg_BX" + i;
			Set(box, "box" + i, boxSprite.gameObject);
			Set(box, "boxs" + i, boxSprite);
			OpenBox open = Add<OpenBox>(boxSprite.gameObject);
			open.type = i - 1;
			open.chouView = box.choujiangjiemian;
			// Every OpenBox shares the ChouView object and the box tab's pluck manager.
			open.m_PluckManger = box.m_PluckManger;
		}

		// Popup group 3, the inventory (UIManager.Weapon): tabs 0 weapons, 1 skills, 2 pets.
		ShopPopBtnManagerGroup3 shop3 = Add<ShopPopBtnManagerGroup3>(group3);
		// The inventory popup's root is handed to UIManager as obj23.
		ui.obj23 = group3;
		shop3.panel_Char = Obj("Panel_Item", group3);
		shop3.panel_Skill = Obj("Panel_Skill", group3, false);
		shop3.panel_Pet = Obj("Panel_Pet", group3, false);
		string[] tabs3 = { "Tab_Item", "Tab_Pet", "Tab_Skill" };
		// Tab objects and ids differ in order: Tab_Pet gets id 2 and bgSprite02, and Tab_Skill
		// gets id 1 and bgSprite03.
		int[] ids3 = { 0, 2, 1 };
		for (int i = 0; i < 3; i++)
		{
			ShopPopBtnCtrlGroup3 tab = Add<ShopPopBtnCtrlGroup3>(Button(group3, tabs3[i]));
			tab.id = ids3[i];
			Set(shop3, "bgSprite0" + (i + 1), tab.GetComponent<UISprite>());
		}
		Add<ShopPopBtnCtrlGroup3>(Button(group3, "Btn_CloseGroup3")).type = "CLOSE";

		// Weapons: the grid of rows (named by item Idx) and the side panel of the one picked.
		GameObject right = Obj("Anchor_right", group3);
		ShopItemBtnMansger items = Child<ShopItemBtnMansger>(right, "ItemGrid");
		ui.obj1 = items.gameObject;
		// Item_side is left unassigned: the pet and skill tabs would hide it and nothing shows it again.
		GameObject side = Obj("Item_side", right);
		// ItemRow is a prefab object; the calls below give it its icon, name, level sprite and
		// three hidden markers.
		GameObject row = items.ItemObj = Prefab("ItemRow");
		Sprite(row, "IconSprite");
		Label(row, "ItemName");
		Sprite(row, "IconLevSprite");
		foreach (string mark in new[] { "IconCheck", "IconCheck2", "IconSpriteFrame" }) Sprite(row, mark, false);
		// The row's ShopItemInfo points at the side panel's labels and sprites rather than the
		// row's own, so a row writes what it shows into Item_side.
		ShopItemInfo info = Add<ShopItemInfo>(row);
		info.itemName = Label(side, "ItemName");
		info.charType = Label(side, "CharType");
		info.option = Label(side, "Option");
		info.attAck = Label(side, "Attack");
		info.speCial = Label(side, "Special");
		info.shotSpeed = Label(side, "ShotSpeed");
		info.GradeFrame = Sprite(side, "GradeFrame");
		info.MainIcon = Sprite(side, "MainIcon");
		// The six grade stars start hidden.
		for (int i = 1; i <= 6; i++) info.StarList.Add(Sprite(side, "Star" + i, false).gameObject);
		info.wearBtn = Button(side, "Btn_Wear");
		// Button only makes a sprite, so the wear button gets its BoxCollider here.
		Add<BoxCollider>(info.wearBtn);
		Sprite(info.wearBtn, "Sprite (btn_take-2)");
		ShopItemWearBtn wear = Add<ShopItemWearBtn>(info.wearBtn);
		wear.ShopItemMannager = items;
		Add<ShopItemSelBtn>(Button(side, "Btn_Sell")).ShopItemMannager = items;
		// One script type serves both side buttons; type "Str" or "Remodel" picks the action, and
		// both reach the same item grid.
		ShopItemStrengthen str = Add<ShopItemStrengthen>(Button(side, "Btn_Str"));
		str.type = "Str";
		str.ShopItemMannager = items;
		str = Add<ShopItemStrengthen>(Button(side, "Btn_Remodel"));
		str.type = "Remodel";
		str.ShopItemMannager = items;
		items.RoleSprite = Sprite(side, "RoleSprite");
		items.RoleLev = Label(side, "RoleLev");
		items.RoleName = Sprite(side, "RoleName");
		// WeaponModel on group3 holds the ranking anchor, the right panel, popup group 4 and popup
		// group 1 to move between them.
		WeaponModel weapon = Add<WeaponModel>(group3);
		weapon.RankView = rankAnchor;
		weapon.RightView = right;
		weapon.ReStrView = group4;
		weapon._AncorpopGroup = group1;
		weapon.Btn_Cq = Button(side, "Btn_Cq");
		weapon.But_BackHom = Button(group3, "Btn_BackHome");

		// Pets: the grid of rows and the side buttons; the draw button opens the shop's box tab.
		ShopPetBtnManager pets = Child<ShopPetBtnManager>(shop3.panel_Pet, "PetGrid");
		ui.obj3 = pets.gameObject;
		row = pets.PetObj = Prefab("PetRow");
		Sprite(row, "IconSprite");
		Label(row, "PetName");
		Label(row, "PetOption");
		// Unlike Item_side's stars, the pet row's six stars start shown.
		for (int i = 1; i <= 6; i++) Sprite(row, "Star" + i);
		foreach (string mark in new[] { "Sprite (bx_inventory_03_1)", "IconCheck", "IconCheck2" }) Sprite(row, mark, false);
		Add<ShopPetInfo>(row);
		// Pet_side sits under group3 itself, not under Panel_Pet, and starts hidden.
		GameObject petSide = shop3.Pet_side = Obj("Pet_side", group3, false);
		Add<ShopPetSelect>(Button(petSide, "Btn_PetSelect")).ShopPetMannager = pets;
		Add<ShopPetSell>(Button(petSide, "Btn_PetSell"));
		PetModel petModel = Add<PetModel>(group3);
		petModel.RankView = rankAnchor;
		petModel.PetShowView = shop3.panel_Pet;
		// PetCqView starts hidden; its back button and Pet_side's draw and home buttons go to
		// PetModel.
		petModel.CqView = Obj("PetCqView", group3, false);
		petModel.back = Button(petModel.CqView, "Btn_PetBack");
		petModel.NeCq = Button(petSide, "Btn_PetDraw");
		petModel.BackHome = Button(petSide, "Btn_PetHome");

		// Skills: the grid of rows (each with its sell button) and the side panel (UIManager.SkillInfo) with the three slots.
		Add<UIDraggablePanel>(shop3.panel_Skill);
		Add<UIPanel>(shop3.panel_Skill);
		ShopSkillBtnManager skills = Child<ShopSkillBtnManager>(shop3.panel_Skill, "SkillGrid");
		Add<UIGrid>(skills.gameObject);
		skills.PanelObj = shop3.panel_Skill;
		ui.obj2 = skills.gameObject;
		// Skill_side also sits directly under group3 and starts hidden.
		GameObject skillSide = shop3.skill_side = Obj("Skill_side", group3, false);
		ShopSkillInfo skillInfo = Add<ShopSkillInfo>(skillSide);
		ui.obj7 = skillSide;
		skillInfo.skillName = Label(skillSide, "SkillName");
		skillInfo.skillCoolTime = Label(skillSide, "SkillCoolTime");
		skillInfo.skillInfo = Label(skillSide, "SkillInfo");
		skillInfo.skillEquipLev = Label(skillSide, "SkillEquipLev");
		skillInfo.MainIcon = Sprite(skillSide, "MainIcon");
		skillInfo.ArrowObj = Sprite(skillSide, "Arrow").gameObject;
		for (int i = 0; i < 3; i++)
		{
			// For i = 0, skills.skill1 gets the Skill1 sprite and the Btn_SkillWear1 slot script
			// gets type 0.
			Set(skills, "skill" + (i + 1), Sprite(skillSide, "Skill" + (i + 1)));
			ShopSkillWearBtn slot = Add<ShopSkillWearBtn>(Button(skillSide, "Btn_SkillWear" + (i + 1)));
			slot.type = i;
			slot.ShopSkillMannager = skills;
		}
		row = skills.ItemObj = Prefab("SkillRow");
		Sprite(row, "IconSprite");
		Label(row, "ItemName");
		Label(row, "ItemEquipLev");
		foreach (string mark in new[] { "IconCheck", "Sprite (bx_inventory_03_1)" }) Sprite(row, mark, false);
		// As with weapons, the row's ShopSkillInfo is wired to the side panel's labels, icon and
		// arrow, so it writes into Skill_side.
		ShopSkillInfo rowInfo = Add<ShopSkillInfo>(row);
		rowInfo.skillName = skillInfo.skillName;
		rowInfo.skillCoolTime = skillInfo.skillCoolTime;
		rowInfo.skillInfo = skillInfo.skillInfo;
		rowInfo.skillEquipLev = skillInfo.skillEquipLev;
		rowInfo.MainIcon = skillInfo.MainIcon;
		rowInfo.ArrowObj = skillInfo.ArrowObj;
		Add<ShopSkillSelBtn>(Button(row, "Btn_SkillSell")).ShopSkillMannager = skills;

		// Popup group 4, strengthen and remodel of the picked weapon: tabs, the two panels, the play buttons and the backs.
		items.ObjStren_Remodel = group4;
		// The exp bar is shared by both panels and also stored as UIManager.obj18.
		GameObject progress = ui.obj18 = Obj("Progress", group4);
		items.ExpSprite = Child<UISlider>(progress, "ExpSlider");
		items.ExpLabel = Label(progress, "ExpLabel");
		ItemStrong strong = Child<ItemStrong>(group4, "Panel_Strong");
		// Panel_Strong starts shown and Panel_Remodel hidden, so popup group 4 opens on
		// strengthen.
		ItemRemodel remodel = Child<ItemRemodel>(group4, "Panel_Remodel", false);
		items.ObjStren = strong.gameObject;
		items.ObjRemodel = remodel.gameObject;
		ui.obj5 = strong.gameObject;
		ui.obj6 = remodel.gameObject;
		UISprite title = Sprite(group4, "Title");
		string[] tabs4 = { "Strong", "Remodel" };
		UISprite[] tabSprites = { Sprite(group4, "Tab_Strong"), Sprite(group4, "Tab_Remodel") };
		for (int i = 0; i < 2; i++)
		{
			// Both tab scripts get the same two tab sprites, title and panels; only their type
			// tells them apart.
			ShopStr_Remodel tab = Add<ShopStr_Remodel>(tabSprites[i].gameObject);
			tab.type = tabs4[i];
			tab.bgSprite01 = tabSprites[0];
			tab.bgSprite02 = tabSprites[1];
			tab.bgSprite03 = title;
			tab.panel_Strong = strong.gameObject;
			tab.panel_Remodel = remodel.gameObject;
		}
		// The chained assignments make strong and remodel hold the same two option objects, with
		// RemodelOption starting hidden.
		strong.StrongOption = remodel.StrongOption = Obj("StrongOption", group4);
		strong.RemodelOption = remodel.RemodelOption = Obj("RemodelOption", group4, false);
		strong.MainItemIcon = Sprite(strong.StrongOption, "MainItemIcon");
		strong.MainItemFrame = Sprite(strong.StrongOption, "MainItemFrame");
		strong.MainItemName = Label(strong.StrongOption, "MainItemName");
		strong.Price = Label(strong.StrongOption, "Price");
		strong.MainOptionAtk = Label(strong.StrongOption, "Atk");
		strong.MainOptionSpeed = Label(strong.StrongOption, "Speed");
		strong.MainOptionSpecial = Label(strong.StrongOption, "Special");
		for (int i = 1; i <= 6; i++) strong.StartObjList.Add(Sprite(strong.StrongOption, "Star" + i, false).gameObject);
		strong.HoldObj = Obj("HoldObj", strong.StrongOption, false);
		// The material rows (named by item Idx) are made under Panel_Strong; a tap checks or unchecks one.
		row = strong.MainItemObj = Prefab("MaterialRow");
		Sprite(row, "IconSprite");
		Label(row, "ItemName");
		Sprite(row, "Sprite (bx_inventory_03)");
		Sprite(row, "Hold", false);
		Add<MaterialCheck>(row).CheckIcon = Sprite(row, "CheckIcon");
		ui.obj11 = Button(strong.StrongOption, "Btn_StrongPlay");
		// Type 1 is the strengthen play; the remodel play below is type 2.
		Add<ItemStorng_RemodelPlay>(ui.obj11).type = 1;
		Add<BoxCollider>(ui.obj11);

		remodel.MainItemIcon1 = Sprite(remodel.RemodelOption, "MainItemIcon1");
		remodel.MainItemIcon2 = Sprite(remodel.RemodelOption, "MainItemIcon2");
		remodel.MainItemFram1 = Sprite(remodel.RemodelOption, "MainItemFram1");
		remodel.MainItemFram2 = Sprite(remodel.RemodelOption, "MainItemFram2");
		for (int i = 1; i <= 6; i++)
		{
			remodel.StartObjList1.Add(Sprite(remodel.RemodelOption, "Star" + i, false).gameObject);
			// StartObjList1 takes the Star sprites and StartObjList2 the NextStar sprites, all six
			// of each hidden at first.
			remodel.StartObjList2.Add(Sprite(remodel.RemodelOption, "NextStar" + i, false).gameObject);
		}
		for (int i = 1; i <= 4; i++)
		{
			GameObject medal = Obj("Medal" + i, remodel.RemodelOption);
			// For i = 3 this fills ItemCount3 and ItemNeed3 with the labels under Medal3.
			Set(remodel, "ItemCount" + i, Label(medal, "ItemCount"));
			Set(remodel, "ItemNeed" + i, Label(medal, "ItemNeed"));
		}
		remodel.MainOption = Label(remodel.RemodelOption, "MainOption");
		// The medal shop from the remodel screen: the shop opens at its medal tab, and closing it comes back to the remodel.
		RankCommonBtnCtrl medalShop = Add<RankCommonBtnCtrl>(Button(remodel.RemodelOption, "Btn_Medal"));
		medalShop.type = "Medal";
		// These are the same anchors as group1, group2, group3 and rankAnchor above, so the medal
		// button targets the objects the lobby buttons use.
		medalShop._AnchorPopGroup1 = root.transform.Find("Anchor_Pop_Group1").gameObject;
		medalShop._AnchorPopGroup2 = root.transform.Find("Anchor_Pop_Group2").gameObject;
		medalShop._AnchorPopGroup3 = root.transform.Find("Anchor_Pop_Group3").gameObject;
		medalShop.Rank = root.transform.Find("Anchor_Rank").gameObject;
		Add<ItemStorng_RemodelPlay>(Button(remodel.gameObject, "Btn_RemodelPlay")).type = 2;

		// The remaining WeaponModel buttons sit on popup group 4 and are assigned only after its
		// panels exist.
		weapon.But_back_c = Button(group4, "Btn_Back_c");
		weapon.But_back_q = Button(group4, "Btn_Back_q");
		weapon.But_Qxiao = Button(group4, "Btn_Qxiao");
		weapon.Btn_ChangeZb = Button(group4, "Btn_ChangeZb");
	}
}
