// A run of stage 1 from the lobby: stage select and START (scRanking_N), loading (scLoading), the fight in scStage01 with
// the player scene scPlayerRosy, the clear with its result back in the lobby, and the game over.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class StageOneTests : GameTest
{
	// The lobby, for a user who has been through the in-stage tutorial; the seed fixes the drops, the reward rolls and
	// the poster from the lobby on.
	internal static void ToLobby(int seed, Action afterLogin = null)
	{
		EnterLobby(() =>
		{
			UnityEngine.Random.InitState(seed);
			for (int i = 41; i <= 46; i++) PlayerPrefs.SetInt("Tutorial" + i, 1);
			if (afterLogin != null) afterLogin();
		});
	}

	// Normal mode, a level button of the stage map, START; then the loading until the player scene is there.
	internal static void Play(string level)
	{
		Game.Click("Btn_NormalMode");
		Game.Wait(0.5f);
		Game.Click(level);
		Game.Wait(0.5f);
		Game.Click("Btn_Start");
		Assert.True(WaitFor(() => GameObject.Find("Player_Anim") != null, 10));
		Game.Wait(0.5f);
	}


	[Fact]
	public void StageSelectPicksModeLevelAndBuffAndStartSpendsALife()
	{
		ToLobby(1, () => Constants.user.Gold = 1000);

		// Challenge (relay) mode: the pre-stage screen with the skip items and the tickets; without a ticket START
		// opens the shortage popup.
		Game.Click("Btn_ChallengeMode");
		Assert.False(Constants.isNormalGame);
		Assert.NotNull(GameObject.Find("Anchor_Shop/NextLev1"));
		Assert.Equal("0", Text("DekaronNum"));
		// Skips: choosing another gives back the price of the one it unticks; unticked, gold is as before.
		Constants.user.Gold = 8500;
		Game.Click("NextLev1");
		Game.Click("NextLev2");
		Game.Click("NextLev2");
		Assert.Equal(8500, Constants.user.Gold);
		Constants.user.Gold = 1000;
		Game.Click("Btn_Start");
		Game.Wait(0.5f);
		Assert.NotNull(GameObject.Find("LessPopUpObj"));
		Assert.Equal("No challenge tickets left.", Text("LessPopUpObj/LessLabel"));
		Assert.Equal(5, Constants.user.Life);
		Assert.Equal("scRanking_N", Application.loadedLevelName);
		Game.Click("Btn_Back");
		Game.Click("Btn_Rank");

		// Normal mode: the stage map opens with the levels up to LevNum (1: levels 1 and 2) unlocked.
		Game.Click("Btn_NormalMode");
		Assert.True(Constants.isNormalGame);
		Assert.NotNull(GameObject.Find("Anchor_Stage/ChangeMap"));
		Assert.True(Get<BoxCollider>("Lev01").enabled);
		Assert.True(Get<BoxCollider>("Lev02").enabled);
		Assert.False(Get<BoxCollider>("Lev03").enabled);
		Assert.Equal("dd", Get<UISprite>("Lev01").spriteName);
		Assert.Equal("jkh", Get<UISprite>("Lev05").spriteName);
		// A save past the last level (LevNum 20, level 20 cleared) opens the map too, Lev20 open and marked.
		Constants.user.LevNum = 20;
		Game.Click("Btn_MapBack");
		Game.Click("Btn_Rank");
		Game.Click("Btn_NormalMode");
		Assert.NotNull(GameObject.Find("Lev20/Biaoji"));

		// Level 1 of stage 1: the pre-stage screen with the buffs.
		Game.Click("Lev01");
		Assert.Equal(0, Constants.NowLev);
		Assert.Equal(0, ChangeLev.open);
		Assert.Equal(1, Constants.stageNumber);
		Assert.NotNull(GameObject.Find("Anchor_Shop/Item38"));

		// The HP buff: its price (shop row 38) is paid at once.
		int price = (int)WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop, 38).Price;
		Game.Click("Item38");
		Assert.Equal(1, Constants.HpBuff);
		Assert.Equal(1000 - price, Constants.user.Gold);
		Assert.Equal("-" + price, Get<UILabel>("Item38/Item_Pay").text);
		// Another buff ticked and unticked: its price comes back.
		Game.Click("Item41");
		Game.Click("Item41");
		Assert.Equal(1000 - price, Constants.user.Gold);
		// With gold below its price (200 of 500) a ticked buff still unticks and gives it back.
		Game.Click("Item42");
		Game.Click("Item42");
		Assert.Equal(1000 - price, Constants.user.Gold);

		// No lives left: START opens the shortage popup and stays.
		Constants.user.Life = 0;
		Game.Click("Btn_Start");
		Game.Wait(0.5f);
		Assert.NotNull(GameObject.Find("ShortPopupObj"));
		Assert.Equal("scRanking_N", Application.loadedLevelName);

		// With lives: START takes one, saves the user and loads scLoading with the buff applied.
		Constants.user.Life = 5;
		Game.Click("Btn_Start");
		Assert.Equal(4, Constants.user.Life);
		Assert.Equal(4, SavedUser().Life);
		Game.Wait(0.5f);
		Assert.Equal("scLoading", Application.loadedLevelName);
		Assert.Equal(1000 - price, Constants.user.Gold);
		Assert.Equal(1, Constants.buff[(int)Constants._BUFF_TYPE._BUFF_MAX_HP]);
		Assert.Equal((int)(200 * (1 + WildShotConstController.constValueArray[1])), Constants.inGameTotalHP);
		Assert.Equal("scStage01", Constants.SELECTED_STAGE_NAME);
		Assert.Equal(0, Engine.errorCount);
	}

	[Fact]
	public void LoadingShowsTheWantedPosterThenLoadsTheStageAndThePlayerScene()
	{
		ToLobby(2);
		Game.Click("Btn_NormalMode");
		Game.Click("Lev01");
		Game.Click("Btn_Start");
		Game.Wait(0.5f);
		Assert.Equal("scLoading", Application.loadedLevelName);

		// The poster of stage 1's boss, the first drop star and, by the roll, more of them; the label blinks.
		Assert.Equal(Get<tk2dSprite>("Poster1/MainImg").GetSpriteIdByName("wanted_boss01"), Get<tk2dSprite>("Poster1/MainImg").spriteId);
		int stars = Enumerable.Range(1, 4).Count(i => GameObject.Find("DropStar" + i) != null);
		Assert.InRange(stars, 1, 4);
		Assert.NotNull(GameObject.Find("DropStar1"));
		if (stars >= 2) Assert.StartsWith("bg_xz", Get<UISprite>("DropStar2/Badge").spriteName);
		float alpha = Get<UILabel>("LoadingLabel").alpha;
		Game.Frames(3);
		Assert.NotEqual(alpha, Get<UILabel>("LoadingLabel").alpha);

		// The stage waits for the poster (3 s), then comes, with the player scene on top of it.
		Game.Wait(2);
		Assert.Equal("scLoading", Application.loadedLevelName);
		Assert.True(WaitFor(() => Application.loadedLevelName == "scStage01", 2));
		Assert.Null(GameObject.Find("LoadingCtrl"));
		Assert.NotNull(GameObject.Find("GameManager"));
		Assert.True(WaitFor(() => GameObject.Find("PlayerLoadingCtrl") != null, 1));
		Assert.NotNull(GameObject.Find("Player/Player_Anim"));
		Assert.NotNull(GameObject.FindGameObjectWithTag("AIM"));
		Assert.Equal("scStage01", Application.loadedLevelName);
		Game.Wait(0.5f);
		Assert.Equal(Constants.inGameTotalHP, Get<PlayerCtrl_Button>("Player_Anim").hp);
		Assert.Equal(0, Engine.errorCount);
	}

	[Fact]
	public void StageOneSpawnsFromTheFilesShootsThemDownAndTheBossEndsIt()
	{
		ToLobby(3, () => Constants.user.LevNum = 4);
		// Lev05 opened, its difficulty raised to 2, BACK: opened again it is still the boss level, at difficulty 2.
		Game.Click("Btn_NormalMode");
		Game.Click("Lev05");
		Game.Click("Btn_LevNext");
		Game.Click("Btn_Back");
		Game.Click("Btn_Rank");
		Play("Lev05");
		Assert.Equal(1, ChangeLev.open);
		GameObject gm = GameObject.Find("GameManager");
		GameManager01 game = gm.GetComponent<GameManager01>();
		MonsterSpwanCtrl spawn = gm.GetComponent<MonsterSpwanCtrl>();
		PlayerCtrl_Button player = Get<PlayerCtrl_Button>("Player_Anim");
		AimCtrlAutoTarget aim = GameObject.FindGameObjectWithTag("AIM").GetComponent<AimCtrlAutoTarget>();

		// The spawn files: level 1, move group 0, phase 1, pattern 1 puts two gunners (row 1) on Point02 and Point03.
		Assert.True(WaitFor(() => GameObject.FindGameObjectsWithTag("MONSTER").Length == 2, 4));
		Game.Press("FireBtn", true);
		Assert.True(aim.isFire);
		GameObject[] gunners = Named("MonsterGunner(Clone)");
		Assert.Equal(2, gunners.Length);
		Assert.Equal(2, spawn.monsterCount);
		Assert.Equal(new[] { "Point02", "Point03" }, gunners.Select(g => g.GetComponent<MonsterAiCtrl>().pName).OrderBy(n => n));
		Assert.Equal(WildShotConstController.constMonsterArray[0].HP, gunners[0].GetComponentInChildren<MonsterCtrl>().totalhp);

		// The aim goes onto a monster; the shots that reach it hit through its rays, with damage numbers.
		Assert.True(WaitFor(() => gunners.Any(g => Mathf.Abs(g.transform.position.x - aim.transform.position.x) < 0.01f
			&& Mathf.Abs(g.transform.position.y - aim.transform.position.y) < 0.01f), 2));
		Assert.True(WaitFor(() => Named("DmgNum(Clone)").Length > 0, 2));
		int dmg = int.Parse(Named("DmgNum(Clone)")[0].GetComponent<DmgNumCtrl>().text.text);
		Assert.InRange(dmg, (int)Constants.bulletDmgMin, (int)Math.Max(Constants.bulletDmgMax, Constants.bulletCriticalDmgMax));
		Assert.Contains(gunners, g => g.GetComponentInChildren<MonsterCtrl>().hp < g.GetComponentInChildren<MonsterCtrl>().totalhp);

		// They die, score rises by their rows' Score, coins fall to the player and count as gold.
		Assert.True(WaitFor(() => game.huntingMonster >= 2, 5));
		Assert.True(WaitFor(() => game.scoreLabel.text == (game.huntingMonster * 100).ToString(), 1));
		bool coin = false;
		Assert.True(WaitFor(() => { coin |= Named("Coin(Clone)").Length > 0; return int.Parse(game.goldLabel.text) > 0; }, 20));
		Assert.True(coin);

		// After move group 0 the boss section: the map rides on, monsters of group 1 shoot back and the HP falls.
		Assert.True(WaitFor(() => gm.GetComponent<MonsterSpwanExport>().moveValue == 1, 60));
		Assert.Equal(15, game.huntingMonster);
		Assert.True(WaitFor(() => game.moveMapClearFlag && game.dontMove, 15));
		Assert.True(WaitFor(() => player.hp < player.totalHp, 40));
		Assert.True(Get<UISlider>("PlayerLifeBar/HpBar").sliderValue < 1);

		// After the last phase the boss comes; killing it clears the stage.
		Assert.True(WaitFor(() => GameObject.Find("Boss(Clone)") != null, 60));
		Assert.Equal(30, game.huntingMonster);
		Assert.True(WaitFor(() => game.clearFlag, 90));
		Assert.Equal(31, game.huntingMonster);
		Assert.True(game.stageResultSprite.enabled);
		Assert.Equal(2, Constants.stageNumber);
		Assert.Equal(0, Engine.errorCount);
	}

	[Fact]
	public void TheClearGradesTheHuntAndTheLobbyShowsAndSavesTheResult()
	{
		ToLobby(4, () => Constants.user.Gold = 500);
		Play("Lev02");
		Assert.Equal(1, Constants.NowLev);
		Assert.Equal(1, Constants.user.LevNum);
		GameManager01 game = Get<GameManager01>("GameManager");

		// Level 2 has no boss: the clear comes after move group 0; all 15 hunted is a perfect (x2).
		Assert.True(WaitFor(() => game.clearFlag, 90));
		Assert.True(game.stageResultSprite.enabled);
		Assert.Equal("font_perfect", game.stageResultSprite.spriteName);
		Assert.Equal(15, game.huntingMonster);
		Assert.Equal((1500 * 2).ToString(), game.stageResultScore.text);
		int gold = int.Parse(game.stageResultGold.text);
		Assert.True(gold > 0);
		Assert.Equal(3000, Constants.score);
		Assert.Equal(gold, Constants.gold);
		Assert.Equal(2, Constants.user.LevNum);
		Assert.Equal(2, SavedUser().LevNum);

		// Five seconds later the lobby, with the result popup.
		Assert.True(WaitFor(() => Application.loadedLevelName == "scRanking_N", 6));
		Game.Wait(1);
		Assert.NotNull(GameObject.Find("ClearPopUp"));
		Assert.Equal("3000", Get<UILabel>("ClearScore").text);
		Assert.NotNull(GameObject.Find("ShowNum1"));
		int runGold = Constants.gold;
		Assert.True(runGold >= gold);

		// To the stage map: the score and gold are saved with the high score.
		Game.Click("Btn_ClearMap");
		Assert.False(Constants.isGameResult);
		Assert.Null(GameObject.Find("ClearPopUp"));
		Assert.NotNull(GameObject.Find("Anchor_Stage/ChangeMap"));
		User saved = SavedUser();
		Assert.Equal(500 + runGold, saved.Gold);
		Assert.Equal(3000, saved.LastScore);
		Assert.Equal(3000, saved.HighScore);
		Assert.Equal(2, saved.LevNum);
		Assert.Equal("dd", Get<UISprite>("Lev03").spriteName);
		Assert.Equal(0, Engine.errorCount);
	}

	[Fact]
	public void WithoutFiringThePlayerDiesAndTheGameOverCountdownReturnsToTheLobby()
	{
		ToLobby(5, () => { Constants.user.LevNum = 4; Constants.user.Ruby = 5; });
		Play("Lev05");
		GameObject gm = GameObject.Find("GameManager");
		PlayerCtrl_Button player = Get<PlayerCtrl_Button>("Player_Anim");
		AimCtrlAutoTarget aim = GameObject.FindGameObjectWithTag("AIM").GetComponent<AimCtrlAutoTarget>();

		// Move group 0 is fought; from the first monster of group 1 on the fire button stays up.
		Assert.True(WaitFor(() => gm.GetComponent<MonsterSpwanExport>().moveValue == 1, 60));
		Assert.True(WaitFor(() => GameObject.FindGameObjectsWithTag("MONSTER").Length > 0 && aim.isTargeted, 15));
		GameManager01 game = gm.GetComponent<GameManager01>();
		int hunted = game.huntingMonster;
		Assert.True(WaitFor(() =>
		{
			if (aim.isFire) Game.Press("FireBtn", false);
			return player.hp < 1;
		}, 120));
		Assert.InRange(game.huntingMonster, hunted, hunted + 1);
		hunted = game.huntingMonster;

		// Dead: two seconds later the game over box (the user has rubies) with its countdown, which ends the run.
		Assert.True(WaitFor(() => GameObject.Find("GameOverMessageBox") != null, 3));
		Assert.Equal(0f, Time.timeScale);
		UILabel count = Get<UILabel>("TimeCount");
		Game.Frames(10);
		Assert.Equal("3", count.text);
		Assert.True(WaitFor(() => count.text == "1", 5));
		Assert.True(WaitFor(() => Application.loadedLevelName == "scRanking_N", 3));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Constants.isGameResult);
		Assert.Equal(hunted * 100, Constants.score);
		Assert.Equal(0, Engine.errorCount);
	}
}
