// Characters (scRanking_N): select, buy for ruby, upgrade, one-click max and the gift bags.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CharacterTests : GameTest
{
	// The lobby's character button opens the character panel, which shows the last played character after 0.1 s.
	static void OpenCharacters()
	{
		Game.Click("Btn_Char");
		Game.Wait(0.2f);
	}

	/// <summary>
	/// A character counts as owned when the in-memory character list holds an entry of that type.
	/// </summary>
	static bool Owned(int type) { return Constants.characterList.Any(t => t.Type == type); }
	/// <summary>
	/// The characters as saved under the user's id plus "_characters"; asserts search this JSON
	/// text for fragments such as "\"Type\":3" to prove a change was persisted.
	/// </summary>
	static string Saved() { return PlayerPrefs.GetString(Constants.user.KakaoUserId + "_characters"); }

	[Fact]
	public void SelectingAnOwnedCharacterMakesItTheLobbysCharacter()
	{
		// These purchases run after login and before the lobby loads, so the panel opens with the
		// characters already owned.
		EnterLobby(() => { UserLocalStorage.BuyCharacter(3); UserLocalStorage.BuyCharacter(1); });
		OpenCharacters();
		// One arrow to the right of the starting character lands on type 2, and selecting it also
		// writes LastPlayedChar.
		Game.Click("right");
		Assert.Equal(WildShotConstController._CharacterType.CHARACTER_TYPE_RYN, Constants.selectedCharacterType);
		Assert.Equal(2, Constants.selectedCharacter.Type);
		Assert.Equal(2, PlayerPrefs.GetInt("LastPlayedChar"));
		Assert.Equal("bg_laien", UIManager.rank.username.spriteName);
		Assert.Equal(Constants.getHP().ToString(), UIManager.rank.hp.text);
		Assert.True(Shown("Role1") && !Shown("Btn_Buy"));
		Assert.Equal(0, Engine.errorCount);
		// EnterLobby resets selectedCharacterType to Rosy before Game.Start, so reading Ryn
		// afterwards proves the choice came back from the saved LastPlayedChar.
		EnterLobby();
		Assert.Equal(WildShotConstController._CharacterType.CHARACTER_TYPE_RYN, Constants.selectedCharacterType);

		// Max, owned before Ryn, shows owned by the arrows and as the last played character.
		OpenCharacters();
		Game.Click("left");
		Game.Click("left");
		Assert.True(Shown("Role3") && !Shown("Btn_Buy"));
		EnterLobby();
		OpenCharacters();
		Assert.True(Shown("Role3") && !Shown("Btn_Buy"));
	}

	/// <summary>
	/// 600 ruby covers both prices, leaving 20 after Ryn (580) and 280 after the third character
	/// (320).
	/// </summary>
	[Theory]
	[InlineData(new[] { "right" }, 2, 580, "Btn_Buy")]
	[InlineData(new[] { "right", "right" }, 3, 320, "Btn_BuyRina")]
	public void BuyingALockedCharacterCostsRubyAndSelectsIt(string[] arrows, int type, int price, string buyButton)
	{
		EnterLobby(() => Constants.user.Ruby = 600);
		OpenCharacters();
		foreach (string arrow in arrows) Game.Click(arrow);
		Assert.False(Owned(type));
		// a cancelled card leaves the view's Buy on the character on view
		Game.Click("Card_Max");
		Game.Click("PopupObj/Btn_Cancel");
		Game.Click(buyButton);
		Game.Click("PopupObj/Btn_OK");
		// Type 4 still not owned shows the cancelled card popup bought nothing.
		Assert.False(Owned(4));
		Assert.True(Owned(type));
		Assert.Equal(600 - price, Constants.user.Ruby);
		Assert.Equal(type, (int)Constants.selectedCharacterType);
		Assert.Contains("\"Type\":" + type, Saved());
		Assert.False(Shown("PopupObj") || Shown(buyButton));
		Assert.Equal(0, Engine.errorCount);
	}

	[Fact]
	public void BuyingWithTooLittleRubyShowsTheShortagePopup()
	{
		// 579 is one ruby below Ryn's 580, so the purchase must fail and leave the balance
		// untouched.
		EnterLobby(() => Constants.user.Ruby = 579);
		OpenCharacters();
		Game.Click("right");
		Game.Click("Btn_Buy");
		Game.Click("PopupObj/Btn_OK");
		Assert.False(Owned(2));
		Assert.Equal(579, Constants.user.Ruby);
		Assert.True(Shown("ShortotherObj"));
		Assert.Equal(6, ShortPopupMar.BuyShortype);
	}

	[Fact]
	public void UpgradeRaisesTheLevelForGoldUpToThirtyAndShortGoldShowsThePopup()
	{
		// 250 gold pays the first upgrade of 100 (leaving 150) but not the second, which costs
		// 200.
		EnterLobby(() => Constants.user.Gold = 250);
		OpenCharacters();
		Game.Click("Btn_Level");
		Game.Click("Btn_Upgrade");
		Assert.Equal(2, Constants.selectedCharacter.CharLevel);
		Assert.Equal(150, Constants.user.Gold);
		Assert.Equal("Lvl. 2", UIManager.rank.level.text);
		Assert.Contains("\"CharLevel\":2", Saved());

		// Level 2 needs 200 gold, the price the label shows.
		Game.Click("Btn_Upgrade");
		Assert.Equal(2, Constants.selectedCharacter.CharLevel);
		Assert.Equal(150, Constants.user.Gold);
		Assert.True(Shown("ShortotherObj"));
		Assert.Equal(1, ShortPopupMar.BuyShortype);

		// With gold to spare and the level forced to 30, the click must change neither level nor
		// gold, which shows 30 is the cap.
		Constants.user.Gold = 100000;
		Constants.selectedCharacter.CharLevel = 30;
		Game.Click("Btn_Upgrade");
		Assert.Equal(30, Constants.selectedCharacter.CharLevel);
		Assert.Equal(100000, Constants.user.Gold);
		Assert.Equal(0, Engine.errorCount);
	}

	[Fact]
	public void OneClickMaxAndTheRynGiftBagGoToThePaymentWhichAnswersUnpaid()
	{
		EnterLobby();
		OpenCharacters();
		// One-click max only records the shop type and in-app item for the payment; the level
		// stays 1 because nothing is granted before payment.
		Game.Click("Btn_OneClickMax");
		Assert.Equal(30, Constants.ShopType);
		Assert.Equal("TOOL2", Constants.InAppItem);
		Assert.Equal(1, Constants.selectedCharacter.CharLevel);

		// The Ryn gift bag also goes to payment, so Ryn stays unowned and its box stays on screen.
		Game.Click("Btn_Rank");
		Game.Click("Box_Ryn");
		Game.Click("GiftRainbagObj/Btn_BuyGift");
		Assert.Equal(23, Constants.ShopType);
		Assert.Equal("TOOL9", Constants.InAppItem);
		Assert.False(Owned(2));
		Assert.True(Shown("Box_Ryn"));
		Assert.Equal(0, Engine.errorCount);
	}

	[Fact]
	public void TheRinaAndMaxGiftBagsCostRuby()
	{
		// 400 ruby pays the Rina bag (90, leaving 310) and then the Max bag (290, leaving 20).
		EnterLobby(() => Constants.user.Ruby = 400);
		// Gold is read after login so the bag rewards can be checked as differences: +30000 after
		// Rina, +40000 in all after Max.
		int gold = Constants.user.Gold;
		Game.Click("Box_Rina");
		Game.Click("GiftRanbagObj/Btn_BuyGift");
		Assert.True(Owned(3));
		Assert.Equal(310, Constants.user.Ruby);
		Assert.Equal(gold + 30000, Constants.user.Gold);
		Assert.Contains(Constants.itemList, t => t.ItemIdx == 8);
		Assert.Equal(1, PlayerPrefs.GetInt("buyRain"));
		Assert.False(Shown("Box_Rina") || Shown("GiftRanbagObj"));

		// Re-entering between the bags proves the first purchase was saved before the second is
		// made.
		EnterLobby();
		Assert.Equal(310, Constants.user.Ruby);
		Game.Click("Box_Max");
		Game.Click("GiftMaxbagObj/Btn_BuyGift");
		Assert.True(Owned(4));
		Assert.Equal(20, Constants.user.Ruby);
		Assert.Equal(gold + 40000, Constants.user.Gold);
		Assert.Equal(10, Constants.user.StageMedal1);
		Assert.Equal(1, PlayerPrefs.GetInt("buyMax"));
		Assert.Equal(0, Engine.errorCount);

		EnterLobby();
		Assert.Equal(20, Constants.user.Ruby);
	}
}
