// Draws and inventory in the lobby (scRanking_N): weapon and pet draws and boxes, equip and sell weapons and pets, skills on the
// server stand-in, strengthen with material weapons and remodel with stage medals.
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

public class InventoryTests : GameTest
{
	static string SpriteName(string path) { return GameObject.Find(path).GetComponent<UISprite>().spriteName; }
	/// <summary>
	/// Looks up the constant table row for the item's ItemIdx, which gives the type, grade, name
	/// and image the asserts compare.
	/// </summary>
	static ConstItem Const(Item item) { return WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx); }
	/// <summary>
	/// The item Idx values in list order, compared before and after a flow to show that nothing was
	/// added or removed.
	/// </summary>
	static long[] Idxs() { return Constants.itemList.Select(t => t.Idx).ToArray(); }

	// The lobby of a new user with the money a case needs and the ConstItems it is granted (item Idx 2, 3, ...).
	static void Lobby(int gold = 0, int ruby = 0, params int[] grants)
	{
		// Money is set after the lobby has loaded, so it overrides what the login brought and each
		// case starts from exact amounts.
		EnterLobby();
		Constants.user.Gold = gold;
		Constants.user.Ruby = ruby;
		// Each grant is bought as a shop item through the local storage, in the order given.
		foreach (int idx in grants) UserLocalStorage.ShopBuyItem(1, idx);
	}

	// The draw confirm of one of the four pluck buttons, answered yes.
	static void Draw(string button)
	{
		Game.Click(button);
		Game.Click("MessagePopup/Btn_OK");
		// The short wait lets the draw result popup appear before the caller reads it.
		Game.Wait(0.2f);
	}

	[Fact]
	public void DrawsPayInRubyGoldOrCouponShowTheItemAndKeepIt()
	{
		Lobby(gold: 6000, ruby: 5);
		// A fixed seed makes the drawn items the same on every run.
		UnityEngine.Random.InitState(7);
		Game.Click("Btn_Char");
		Game.Click("Anchor_Pop_Group2/Tab_Draw");
		// The high-grade weapon draw costs 3 ruby and the normal one 1200 gold, so 5 ruby leave 2
		// and 6000 gold leave 4800.
		Assert.Equal("3", Text("Btn_HighItem/Price"));
		Assert.Equal("1200", Text("Btn_NomalItem/Price"));

		Game.Click("Btn_HighItem");
		Assert.Equal("Draw a high-grade weapon?", Text("MessagePopup/MessageLabel"));
		Game.Click("MessagePopup/Btn_OK");
		Game.Wait(0.2f);
		Item high = Constants.itemList.Last();
		// The draw records the very item object it appended to the list.
		Assert.Same(ClientController.buyItem, high);
		Assert.Equal(3, Const(high).Type);
		Assert.True(Const(high).Grade >= 3);
		Assert.Equal(2, Constants.user.Ruby);
		Assert.Equal("2", Text("RankingManager/Ruby"));
		Assert.Equal(WildShotConstController.getText((ushort)Const(high).NameStringIdx), Text("PluckPopupObj/PluckLabel"));
		Assert.Equal(Const(high).ImageString, SpriteName("PluckPopupObj/PluckPopUpIcon"));
		Game.Click("Btn_PluckOK");
		Assert.False(Shown("PluckPopupObj"));

		Draw("Btn_NomalItem");
		Item nomal = Constants.itemList.Last();
		Assert.Equal(3, Const(nomal).Type);
		Assert.True(Const(nomal).Grade <= 2);
		Assert.Equal(4800, Constants.user.Gold);

		// With a basic pet coupon the pet draw takes the coupon, not gold.
		Constants.user.PetBasicCoupon = 1;
		// Leaving and reopening the draw tab refreshes its prices, so the pet draw now shows the
		// coupon instead of gold.
		Game.Click("Anchor_Pop_Group2/Tab_Char");
		Game.Click("Anchor_Pop_Group2/Tab_Draw");
		Assert.Equal("Coupon x1", Text("Btn_NomalPet/Price"));
		Draw("Btn_NomalPet");
		Item pet = Constants.itemList.Last();
		Assert.Equal(9, Const(pet).Type);
		Assert.True(Const(pet).Grade <= 2);
		Assert.Equal(0, Constants.user.PetBasicCoupon);
		Assert.Equal(4800, Constants.user.Gold);

		// The 5000 gold box opens after two seconds and gives a weapon.
		Constants.user.Gold = 5000;
		Game.Click("Btn_Rank");
		Game.Click("Btn_Shop");
		Game.Click("Panel_Box/Btn2");
		Assert.Equal(0, Constants.user.Gold);
		Assert.True(Shown("Panel_Box/ChouView"));
		Game.Wait(2.2f);
		Item boxed = Constants.itemList.Last();
		Assert.Equal(3, Const(boxed).Type);
		Assert.Equal(WildShotConstController.getText((ushort)Const(boxed).NameStringIdx), Text("PluckPopupObj/PluckLabel"));

		// Re-entering the lobby reloads everything from saved data, so the same Idx list and
		// balances prove each draw was persisted.
		long[] idxs = Idxs();
		EnterLobby();
		Assert.Equal(idxs, Idxs());
		Assert.Equal(2, Constants.user.Ruby);
		Assert.Equal(0, Constants.user.Gold);
		Assert.Equal(0, Constants.user.PetBasicCoupon);
	}

	[Fact]
	public void DrawsWithTooLittleRubyOrGoldOrAFullStorageShowTheirPopupAndChangeNothing()
	{
		// Ten grants of item 390 fill the pet storage, 2 ruby are below the 3 a high draw costs
		// and 1000 gold below the normal draw's 1200.
		Lobby(gold: 1000, ruby: 2, grants: Enumerable.Repeat(390, 10).ToArray());
		long[] idxs = Idxs();
		Game.Click("Btn_Char");
		Game.Click("Anchor_Pop_Group2/Tab_Draw");

		Draw("Btn_HighItem");
		Assert.Equal("Not enough rubies.", Text("LessPopUpObj/LessLabel"));
		Game.Click("LessPopUpObj/Btn_Close");
		Draw("Btn_NomalItem");
		Assert.Equal("Not enough gold.", Text("LessPopUpObj/LessLabel"));
		Game.Click("LessPopUpObj/Btn_Close");
		Assert.False(Shown("PluckPopupObj"));

		// Ten pets fill the pet storage: the draw does not even ask.
		Game.Click("Btn_HighPet");
		Assert.Equal("Storage is full.", Text("MessagePopup/MessageLabel"));
		Game.Click("MessagePopup/Btn_OK");
		Assert.False(Shown("PluckPopupObj"));

		Game.Click("Btn_Rank");
		Game.Click("Btn_Shop");
		// 1000 gold cannot pay the 5000 box, so the shortage popup shows instead of the opening
		// view; the wait past two seconds shows no item arrives later either.
		Game.Click("Panel_Box/Btn2");
		Assert.True(Shown("ShortotherObj"));
		Assert.False(Shown("Panel_Box/ChouView"));
		Game.Wait(2.2f);

		// Every refused draw left the items, ruby and gold exactly as before.
		Assert.Equal(idxs, Idxs());
		Assert.Equal(2, Constants.user.Ruby);
		Assert.Equal(1000, Constants.user.Gold);
	}

	[Fact]
	public void InventoryEquipsAnotherWeaponAndPetAndSellsAWeaponButNotTheEquippedOne()
	{
		// Items: 1 Rosy's base weapon, 2 another Rosy weapon, 3 and 5 pets of 100 gold, 4 Ryn's weapon.
		Lobby(grants: new[] { 5, 390, 2, 390 });
		Game.Click("Btn_ItemSkill");
		// Selecting item 2 shows it is meant for Rosy, and wearing it moves the check mark from
		// item 1 to item 2.
		Game.Click("Anchor_Pop_Group3/Anchor_right/ItemGrid/2");
		Assert.Equal("For Rosy", Text("Item_side/CharType"));
		Game.Click("Btn_Wear");
		Assert.Equal(2, Constants.selectedCharacter.WeaponIdx);
		Assert.True(Shown("ItemGrid/2/IconCheck"));
		Assert.False(Shown("ItemGrid/1/IconCheck"));

		// Item 2 is now equipped, so selling it is refused with a message before any sell popup
		// opens.
		Game.Click("Anchor_Pop_Group3/Anchor_right/ItemGrid/2");
		Game.Click("Btn_Sell");
		Assert.Equal("An equipped item cannot be sold.", Text("MessagePopup/MessageLabel"));
		Assert.False(Shown("SellPopUpObj"));
		Game.Click("MessagePopup/Btn_OK");

		// Item 4 sells for 100 gold, raising the balance from 0 to 100 and removing it from the
		// list and the grid.
		Game.Click("Anchor_Pop_Group3/Anchor_right/ItemGrid/4");
		Game.Click("Btn_Sell");
		Assert.Equal("100", Text("SellPopUpObj/SellPriceLabel"));
		Game.Click("SellPopUpObj/Btn_OK");
		Assert.Equal(100, Constants.user.Gold);
		Assert.Null(Constants.getItem(4));
		Assert.False(Shown("ItemGrid/4"));

		Game.Click("Anchor_Pop_Group3/Tab_Pet");
		Game.Click("Panel_Pet/PetGrid/3");
		Game.Click("Btn_PetSelect");
		Assert.Equal(3, Constants.selectedCharacter.PetIdx);
		Assert.True(Shown("PetGrid/3/IconCheck"));

		// Selling pet 5 for 100 more brings gold to 200.
		Game.Click("Panel_Pet/PetGrid/5");
		Game.Click("Btn_PetSell");
		Game.Click("SellPopUpObj/Btn_OK");
		Assert.Equal(200, Constants.user.Gold);

		// After re-entry the equipped weapon and pet, the gold and the two sales are all still in
		// place.
		EnterLobby();
		Assert.Equal(2, Constants.selectedCharacter.WeaponIdx);
		Assert.Equal(3, Constants.selectedCharacter.PetIdx);
		Assert.Equal(200, Constants.user.Gold);
		Assert.Null(Constants.getItem(4) ?? Constants.getItem(5));
	}

	[Fact]
	public void SkillsAreEquippedAndSoldThroughTheServer()
	{
		// Equipping and selling skills go through the server, so it must run for the first part of
		// this case.
		StartServer();

		// Items 2 and 3 are skills; no script grants skills, nor opens the skill tab (its tab button returns before).
		Lobby(grants: new[] { 376, 377 });
		Game.Click("Btn_ItemSkill");
		// The skill tab is opened by calling the group's tab switch directly, and one frame passes
		// before the grid is clicked.
		UIManager.magGroup3.changeBtnBg(1);
		Game.Frames(1);
		Game.Click("Panel_Skill/SkillGrid/2");
		Assert.Equal("Rosy Burst", Text("Skill_side/SkillName"));
		// Skill 2 can fill slot 1 and slot 3 at once; each slot records the item's Idx.
		Game.Click("Btn_SkillWear1");
		Assert.Equal("ico_skill_01", SpriteName("Skill_side/Skill1"));
		Assert.Equal(2, Constants.selectedCharacter.ItemIdx1);
		Game.Click("Btn_SkillWear3");
		Assert.Equal(2, Constants.selectedCharacter.ItemIdx3);

		// The equipped skill is not sold; the other one is.
		Game.Click("Panel_Skill/SkillGrid/2/Btn_SkillSell");
		Assert.NotNull(Constants.getItem(2));
		Game.Click("Panel_Skill/SkillGrid/3/Btn_SkillSell");
		Assert.Null(Constants.getItem(3));
		Assert.False(Shown("SkillGrid/3"));

		// Without the server nothing is equipped or sold.
		GameServer.Program.Stop();
		Game.Click("Btn_SkillWear2");
		Assert.Null(SpriteName("Skill_side/Skill2"));
		Game.Click("Panel_Skill/SkillGrid/2/Btn_SkillSell");
		Assert.NotNull(Constants.getItem(2));
	}

	[Theory]
	[InlineData(1000)]
	[InlineData(150)]
	public void StrengthenUsesTwoCheckedMaterialsAndPaysTheirGold(int gold)
	{
		// Items 2 and 3 are material weapons of 100 gold each; the equipped weapon 1 is strengthened.
		Lobby(gold: gold, grants: new[] { 1, 2 });
		Game.Click("Btn_ItemSkill");
		Game.Click("Anchor_Pop_Group3/Anchor_right/ItemGrid/1");
		Game.Click("Btn_Str");
		// Opening strengthen hides the right panel so the material grid can be used.
		Assert.False(Shown("Anchor_right"));
		Game.Click("Panel_Strong/2");
		Game.Click("Panel_Strong/3");
		// The price is the sum of the checked materials' gold, 2 × 100.
		Assert.Equal("200", Text("StrongOption/Price"));
		Game.Click("Btn_StrongPlay");
		// Short of gold, the shortage popup shows, no confirm opens and the three items and the
		// gold stay unchanged.
		if (gold < 200)
		{
			Assert.True(Shown("ShortotherObj"));
			Assert.False(Shown("StrongPopUpObj"));
			Assert.Equal(new long[] { 1, 2, 3 }, Idxs());
			Assert.Equal(gold, Constants.user.Gold);
			return;
		}
		Assert.Equal("Strengthen this weapon?", Text("StrongPopUpObj/StrLabel"));
		Game.Click("Btn_StrongOK");
		// 1000 − 200 = 800 gold remain, and both materials are consumed, leaving only item 1.
		Assert.Equal(800, Constants.user.Gold);
		Assert.Equal(new long[] { 1 }, Idxs());
		Assert.Equal(2, Constants.itemList.Last().ItemLevel);
		// The strengthened item is the very object recorded as the graded item, and both labels
		// show its new level.
		Assert.Same(ClientController.GradeItem, Constants.itemList.Last());
		Assert.Equal("Normal Twin Pistols+2", Text("SucessPopupObj/ItemName"));
		Assert.Equal("Normal Twin Pistols+2", Text("StrongOption/MainItemName"));
		Assert.False(Shown("Panel_Strong/2"));

		// Re-entry shows the consumed materials, the new level and the gold were all saved.
		EnterLobby();
		Assert.Equal(new long[] { 1 }, Idxs());
		Assert.Equal(2, Constants.getItem(1).ItemLevel);
		Assert.Equal(800, Constants.user.Gold);
	}

	[Theory]
	[InlineData(3)]
	[InlineData(1)]
	public void RemodelRaisesTheGradeForStageMedals(short medals)
	{
		// Item 2, not equipped, at level 5: grade 1 needs level 5 and 2 medals of stage 1.
		Lobby(grants: new[] { 1 });
		// The raised level is written back to the saved items so the remodel, and any reload, sees
		// level 5.
		Constants.getItem(2).ItemLevel = 5;
		PlayerPrefs.SetString(Constants.user.KakaoUserId + "_items", JsonMapper.ToJson(Constants.itemList));
		Constants.user.StageMedal1 = medals;
		Game.Click("Btn_ItemSkill");
		Game.Click("Anchor_Pop_Group3/Anchor_right/ItemGrid/2");
		Game.Click("Btn_Remodel");
		Assert.Equal("2", Text("Medal1/ItemNeed"));
		Game.Click("Btn_RemodelPlay");
		// One second lets the remodel finish before its result is read.
		Game.Wait(1);
		// Short of medals, a message shows and both the item's ItemIdx and the medal count stay as
		// they were.
		if (medals < 2)
		{
			Assert.Equal("Not enough medals.", Text("MessagePopup/MessageLabel"));
			Assert.Equal(1, Constants.getItem(2).ItemIdx);
			Assert.Equal(medals, Constants.user.StageMedal1);
			return;
		}
		// The remodelled item keeps Idx 2 but ends up last in the list, with a grade 2 entry for
		// the same character type.
		Item raised = Constants.itemList.Last();
		Assert.Equal(2, raised.Idx);
		Assert.Same(ClientController.GradeItem, raised);
		Assert.Equal(2, Const(raised).Grade);
		Assert.Equal(1, Const(raised).CharacterType);
		Assert.Equal(1, Constants.user.StageMedal1);
		Assert.Equal("Elite Twin Pistols+5", Text("SucessPopupObj/ItemName"));

		// After re-entry the item keeps its new ItemIdx and the medals stay at 1, so both were
		// saved.
		EnterLobby();
		Assert.Equal(raised.ItemIdx, Constants.getItem(2).ItemIdx);
		Assert.Equal(1, Constants.user.StageMedal1);
	}
}
