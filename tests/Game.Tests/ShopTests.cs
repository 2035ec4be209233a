// The shop (scRanking_N): gold, ruby and lives for money through the payment stand-in, medals, challenge tickets, buff prices, review reward.
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Each case enters the lobby with chosen gold and ruby, clicks through a shop panel, and checks
/// both the user's fields and the lobby labels.
/// </summary>
public class ShopTests : GameTest
{
	readonly StringWriter log = new StringWriter();
	/// <summary>
	/// The original error stream is kept so Dispose can restore it even when a case fails before
	/// finishing.
	/// </summary>
	readonly TextWriter stderr = Console.Error;

	public override void Dispose()
	{
		Console.SetError(stderr);
		base.Dispose();
	}

	// Starts the game, taps into the lobby and gives the user the money a case needs.
	void Lobby(int gold = 0, int ruby = 0)
	{
		EnterLobby(() => { Constants.user.Gold = gold; Constants.user.Ruby = ruby; });
		// The redirect comes after the lobby entry, so the log holds only what the shop clicks
		// print.
		Console.SetError(log);
	}


	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void GoldAndRubyPacksGoToThePaymentStandInAndAreCreditedOnlyWhenPaid(bool paid)
	{
		Lobby();
		Game.Click("Btn_Coin");
		Assert.Equal("9", Text("Panel_Coin/Btn_Coin2/Price"));
		Game.Click("Panel_Coin/Btn_Coin2");
		Game.Click("PopupObj/Btn_OK");
		// The pack is only requested at this point; nothing is credited until buyMoneySuccess is
		// set.
		Assert.Contains("AliPay: pay TOOL4 for shop type 12: unpaid", log.ToString());
		Assert.False(AliPay.isBuyMoneyFailed);
		// Setting buyMoneySuccess to the shop type marks that purchase as paid, and the credit
		// shows up after the next frame.
		if (paid) AliPay.buyMoneySuccess = 12;
		Game.Frames(1);
		// From 0 gold, the shop type 12 pack credits 13000.
		Assert.Equal(paid ? 13000 : 0, Constants.user.Gold);
		Assert.Equal(Constants.user.Gold.ToString(), Text("RankingManager/Gold"));

		Game.Click("PopupObj/Btn_Cancel");
		Game.Click("Panel_BG_Ctrl/RubyBtn");
		Game.Click("Panel_Ruby/Btn_Ruby3");
		Game.Click("PopupObj/Btn_OK");
		Assert.Contains("AliPay: pay TOOL8 for shop type 53: unpaid", log.ToString());
		if (paid) AliPay.buyMoneySuccess = 53;
		Game.Frames(1);
		// The shop type 53 pack credits 330 ruby and leaves the gold untouched.
		Assert.Equal(paid ? 330 : 0, Constants.user.Ruby);
		Assert.Equal(Constants.user.Ruby.ToString(), Text("RankingManager/Ruby"));
		Assert.Equal(paid ? 13000 : 0, Constants.user.Gold);
	}

	[Fact]
	public void LifePacksAddLivesAndTheRefillGoesUnpaid()
	{
		Lobby();
		Game.Click("Btn_Coin");
		Game.Click("Panel_BG_Ctrl/LifeBtn");
		Assert.Equal("2700", Text("Panel_Life/Btn_Life3/Price"));
		Game.Click("Panel_Life/Btn_Life3");
		Game.Click("PopupObj/Btn_OK");
		Assert.Equal(20, Constants.user.Life);
		Assert.Equal("20", Text("RankingManager/Life"));

		// With 2 lives the refill goes to payment as shop type 14, and without payment the lives
		// stay at 2.
		Constants.user.Life = 2;
		Game.Click("Btn_Life");
		Game.Click("ShortPopupObj/SureBtn");
		Assert.Contains("AliPay: pay TOOL1 for shop type 14: unpaid", log.ToString());
		Game.Frames(1);
		Assert.Equal(2, Constants.user.Life);
		Assert.False(Shown("ShortPopupObj"));
	}

	[Fact]
	public void EachMedalCostsThreeRubyAndTooLittleRubyShowsThePopup()
	{
		// With 4 ruby, one medal at 3 ruby leaves 1, which is too little for the next medal.
		Lobby(ruby: 4);
		int medal2 = Constants.user.StageMedal2, medal3 = Constants.user.StageMedal3;
		Game.Click("Btn_Coin");
		Game.Click("Panel_BG_Ctrl/MedalBtn");
		Game.Click("Panel_Medal/Btn_Medal2");
		Assert.Equal(1, Constants.user.Ruby);
		Assert.Equal(medal2 + 1, Constants.user.StageMedal2);
		Assert.Equal("1", Text("RankingManager/Ruby"));

		Game.Click("Panel_Medal/Btn_Medal3");
		Assert.Equal(1, Constants.user.Ruby);
		Assert.Equal(medal3, Constants.user.StageMedal3);
		Assert.True(Shown("ShortotherObj"));
		Assert.Equal("tex_czzs_4", GameObject.Find("ShortotherObj/SameneedLabel").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void AChallengeTicketCosts1500GoldAndTooLittleGoldShowsTheGoldPopup()
	{
		// With 2000 gold, one 1500-gold ticket leaves 500, so the second ticket fails.
		Lobby(gold: 2000);
		Game.Click("Btn_Coin");
		Game.Click("Panel_BG_Ctrl/MedalBtn");
		Game.Click("Panel_Medal/Btn_Dekaron");
		Game.Click("PopupObj/Btn_OK");
		Assert.Equal(1, Constants.user.inDekaronNumber);
		Assert.Equal(500, Constants.user.Gold);
		Assert.Equal("1", Text("RankingManager/DekaronNumber"));
		Assert.Equal("You bought a challenge ticket.", Text("MessagePopup/MessageLabel"));

		Game.Click("Panel_Medal/Btn_Dekaron");
		Game.Click("PopupObj/Btn_OK");
		Assert.Equal(1, Constants.user.inDekaronNumber);
		Assert.Equal(500, Constants.user.Gold);
		Assert.Equal("Not enough gold.", Text("LessPopUpObj/LessLabel"));

		// The bought ticket survives re-entering the lobby.
		EnterLobby();
		Assert.Equal(1, Constants.user.inDekaronNumber);
	}

	[Fact]
	public void ThePreStageBuffLabelsShowTheShopPrices()
	{
		Lobby();
		// The pre-stage anchor, opened as StageModeSelect, ChangeLev and SelectStageBtnCtrl open it.
		GameObject.Find("MainManager").GetComponent<MainManagerCtrl>().setAnchor(2);
		Game.Frames(1);
		// Buff1 to Buff11 read these shop rows in order; for example, Buff4 shows the price of row
		// 39.
		int[] rows = { 38, 41, 44, 39, 37, 42, 43, 40, 48, 49, 50 };
		for (int i = 0; i < rows.Length; i++)
			Assert.Equal(WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop, rows[i]).Price.ToString(),
				Text("Anchor_Shop/BuffItemMgr/Buff" + (i + 1) + "Price"));
		// The tenth label is also pinned to a fixed text.
		Assert.Equal("5000", Text("Anchor_Shop/BuffItemMgr/Buff10Price"));
	}

	[Fact]
	public void TheReviewRewardAsksTheServerAndGives10000GoldOnce()
	{
		// The review reward is granted through the server, so the server is started first.
		StartServer();
		Lobby(gold: 100);
		Game.Click("Btn_Coin");
		Game.Click("Panel_Coin/Btn_Review");
		Assert.Equal(1, Constants.user.IsReview);
		// The starting 100 gold plus the 10000 reward gives 10100.
		Assert.Equal(10100, Constants.user.Gold);
		Assert.Equal("10100", Text("RankingManager/Gold"));

		// Once only: the server answers the second review as already done.
		Game.Click("Panel_Coin/Btn_Review");
		Assert.Equal(10100, Constants.user.Gold);

		// The reward is kept after a new lobby entry.
		EnterLobby();
		Assert.Equal(10100, Constants.user.Gold);
	}
}
