// Scene builder of scRanking_N, the Shop group: the shop popup (tabs life, coin, ruby, medal, box), the buy confirm, sell confirm,
// "not enough" and shortage popups, the pre-stage buff prices.
using UnityEngine;
using static SceneKit;

static partial class ScRanking_N
{
	static partial void Shop(GameObject root)
	{
		UIManager ui = root.transform.Find("UIManager").GetComponent<UIManager>();
		PopUpManger pop = root.transform.Find("PopUpManager").GetComponent<PopUpManger>();
		GameObject popRoot = pop.gameObject;

		// The buy confirm: OK buys what the last shop button chose (Constants.buyType), Cancel closes.
		pop.PopupObj = Obj("PopupObj", popRoot, false);
		Add<ShopBuy_CancelBtn>(Button(pop.PopupObj, "Btn_OK")).type = 0;
		Add<ShopBuy_CancelBtn>(Button(pop.PopupObj, "Btn_Cancel")).type = 1;

		// The sell confirm: OK sells (type 7), Cancel closes (type 8).
		pop.SellPopUpObj = Obj("SellPopUpObj", popRoot, false);
		pop.SellLabel = Label(pop.SellPopUpObj, "SellLabel");
		pop.SellPriceLabel = Label(pop.SellPopUpObj, "SellPriceLabel");
		Add<ShopBuy_CancelBtn>(Button(pop.SellPopUpObj, "Btn_OK")).type = 7;
		Add<ShopBuy_CancelBtn>(Button(pop.SellPopUpObj, "Btn_Cancel")).type = 8;

		// The short popups: ShortPopupMar.BuyShortype picks the pack that Sure pays for (1-3 gold, 4-6 ruby, 7 lives).
		pop.ShortPopupObj = ShortPopup(popRoot, "ShortPopupObj");
		pop.ShortotherObj = ShortPopup(popRoot, "ShortotherObj");

		// "Not enough" popup; no script closes it, its button did in the scene.
		pop.LessPopUpObj = Obj("LessPopUpObj", popRoot, false);
		pop.LessLabel = Label(pop.LessPopUpObj, "LessLabel");
		pop.LessIcon = Sprite(pop.LessPopUpObj, "LessIcon");
		pop.LessSprite = Sprite(pop.LessPopUpObj, "LessSprite");
		UIEventListener.Get(Button(pop.LessPopUpObj, "Btn_Close")).onClick += go =>
		{
			pop.LessPopUpObj.SetActive(false);
			pop.BlackOut.gameObject.SetActive(false);
		};

		// The shop popup on Anchor_Pop_Group1 (UIManager.obj21); Awake moves the tab buttons under Panel_BG_Ctrl.
		GameObject shop = root.transform.Find("Anchor_Pop_Group1").gameObject;
		ShopPopBtnManager mgr = Add<ShopPopBtnManager>(shop);
		GameObject tabs = Obj("Panel_BG_Ctrl", shop);
		string[] tabNames = { "LifeBtn", "CoinBtn", "RubyBtn", "MedalBtn", "BoxBtn" };
		for (int i = 0; i < tabNames.Length; i++)
		{
			ShopPopBtnCtrl tab = Add<ShopPopBtnCtrl>(Button(tabs, tabNames[i]));
			tab.id = i;
			Set(mgr, tabNames[i], tab.transform);
			Set(mgr, "bgSprite0" + (i + 1), Sprite(tab.gameObject, "BG"));
		}
		ShopPopBtnCtrl close = Add<ShopPopBtnCtrl>(Button(tabs, "CloseBtn"));
		close.type = "CLOSE";
		// What the close shows again after the weapon screen's draw button (ShopPopBtnCtrl.IsActiverank): the ranking anchor.
		close.Rankpopup = root.transform.Find("Anchor_Rank").gameObject;
		mgr.CloseBtn = close.transform;

		// Lives: four packs (LifeCount 1-4 = shop rows 45-48) that open the buy confirm.
		GameObject life = Obj("Panel_Life", shop);
		for (int i = 1; i <= 4; i++)
		{
			ShopLifeBuy pack = Add<ShopLifeBuy>(Button(life, "Btn_Life" + i));
			pack.LifeCount = i;
			Set(mgr, "LifePrice" + i, Label(pack.gameObject, "Price"));
			OpensConfirm(pack.gameObject, pop);
		}

		// Gold for money: packs 1-3 (TOOL3-5), and the review reward (GoReview, which no script calls).
		mgr.panel_Coin = Obj("Panel_Coin", shop, false);
		for (int i = 1; i <= 4; i++)
		{
			GameObject pack = Button(mgr.panel_Coin, "Btn_Coin" + i);
			Set(mgr, "GoldPrice" + i, Label(pack, "Price"));
			if (i == 4) continue;
			Add<ShopBuyCoin>(pack).CoinCount = i;
			OpensConfirm(pack, pop);
		}
		// A type that no case of OnClick handles: the click only plays the sound.
		ShopBuy_CancelBtn review = Add<ShopBuy_CancelBtn>(Button(mgr.panel_Coin, "Btn_Review"));
		review.type = 14;
		UIEventListener.Get(review.gameObject).onClick += go => review.GoReview();

		// Ruby for money: packs 1-3 (TOOL6-8) and the six event badges of shop rows 51-56.
		mgr.panel_Ruby = Obj("Panel_Ruby", shop, false);
		for (int i = 1; i <= 4; i++)
		{
			GameObject pack = Button(mgr.panel_Ruby, "Btn_Ruby" + i);
			Set(mgr, "RubyPrice" + i, Label(pack, "Price"));
			if (i == 4) continue;
			Add<ShopRubyBuy>(pack).RubyCount = i;
			OpensConfirm(pack, pop);
		}
		for (int i = 1; i <= 6; i++) mgr.EventObj.Add(Sprite(mgr.panel_Ruby, "Event" + i).gameObject);

		// Medals for 3 ruby each (MedalBuy hooks its buttons), and the challenge ticket (1500 gold).
		mgr.panel_Medal = Obj("Panel_Medal", shop, false);
		MedalBuy medals = Add<MedalBuy>(mgr.panel_Medal);
		for (int i = 1; i <= 4; i++)
		{
			GameObject btn = Button(mgr.panel_Medal, "Btn_Medal" + i);
			Set(medals, "Medal" + i + "Btn", btn);
			Set(medals, "Medal" + i + "Title", Label(btn, "Title", "Medal " + i));
		}
		Add<ShopBuy_Dekaron>(Button(mgr.panel_Medal, "Btn_Dekaron")).DekaronCount = 1;

		// The box tab's panel; its content belongs to the draws.
		mgr.panel_Box = Obj("Panel_Box", shop, false);

		// Pre-stage buff prices (UIManager.obj4), on the pre-stage anchor.
		GameObject buffs = Obj("BuffItemMgr", root.transform.Find("Anchor_Shop").gameObject);
		BuffItemMgr buffMgr = Add<BuffItemMgr>(buffs);
		for (int i = 1; i <= 11; i++) Set(buffMgr, "Buff" + i + "Price", Label(buffs, "Buff" + i + "Price"));
		ui.obj4 = buffs;
	}

	static GameObject ShortPopup(GameObject parent, string name)
	{
		GameObject go = Obj(name, parent, false);
		ShortPopupMar mar = Add<ShortPopupMar>(go);
		mar.SameneedTitle = Sprite(go, "SameneedTitle");
		mar.SameneedSp = Sprite(go, "SameneedSp");
		mar.SameneedLabel = Sprite(go, "SameneedLabel");
		mar.CancelBtn = Button(go, "CancelBtn");
		mar.SureBtn = Button(go, "SureBtn");
		return go;
	}

	// A pack button chooses; the scene opened the buy confirm with it.
	static void OpensConfirm(GameObject pack, PopUpManger pop)
	{
		UIEventListener.Get(pack).onClick += go =>
		{
			pop.PopupObj.SetActive(true);
			pop.BlackOut2.gameObject.SetActive(true);
		};
	}
}
