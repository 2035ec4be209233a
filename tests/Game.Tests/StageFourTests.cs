// Stage 4 from the lobby (the stage map's boss level with the stage arrow turned to stage 4): scStage04 with its skulls from
// the spawn files, the Race, the boss whose death clears the stage and wraps the run to stage 1 one level up; and relay
// (challenge) mode, whose clear of stage 1 goes through scLoading into stage 2 with the player's HP, stamina and burning,
// and whose stage 4 clear wraps to stage 1 with both bosses on the poster.
using System.Linq;
using UnityEngine;
using Xunit;
using static StageOneTests;

public class StageFourTests : GameTest
{
	// The boss image on a poster of the loading screen.
	static string Poster(int n)
	{
		tk2dSprite image = Get<tk2dSprite>("Poster" + n + "/MainImg");
		return image.spriteNames[image.spriteId];
	}

	[Fact]
	public void StageFourRunsItsSkullsAndTheBossWhoseDeathClearsItAndWrapsToStageOneALevelUp()
	{
		// A user with level 5 open and a level-30 Rosy with the HP and attack buffs, who can outlast the boss.
		ToLobby(6, () => { Constants.user.LevNum = 4; Constants.user.Gold = 1000; });
		Constants.selectedCharacter.CharLevel = 30;
		Game.Click("Btn_NormalMode");
		Game.Click("Lev05");
		Game.Click("Item38");
		Game.Click("Item44");
		for (int i = 0; i < 4 && Constants.stageNumber != 4; i++) Game.Click("Btn_StageNext");
		for (int i = 0; i < 4 && Constants.gameLevel != 1; i++) Game.Click("Btn_LevNext");
		Assert.Equal("scStage04", Constants.SELECTED_STAGE_NAME);
		Assert.Equal(1, ChangeLev.open);
		Game.Click("Btn_Start");
		Assert.True(WaitFor(() => GameObject.Find("Player_Anim") != null, 10));
		Assert.Equal("scStage04", Application.loadedLevelName);
		Game.Wait(0.5f);
		GameManager01 game = Get<GameManager01>("GameManager");
		PlayerCtrl_Button player = Get<PlayerCtrl_Button>("Player_Anim");
		GameObject playerRoot = GameObject.Find("Player");
		Assert.Equal("Wagon", playerRoot.transform.parent.name);

		// The first pattern: two skulls (row 32) on the low points 04 and 05, which hang under the middle layer; they
		// run at the player.
		Assert.True(WaitFor(() => Named("MonsterSkull(Clone)").Length == 2, 4));
		Game.Frames(1);
		GameObject[] skulls = Named("MonsterSkull(Clone)");
		Assert.Equal(new[] { "Point04", "Point05" }, skulls.Select(s => s.GetComponent<MonsterAiCtrl>().pName).OrderBy(n => n));
		Assert.All(skulls, s => Assert.Equal("LandMiddle", s.transform.parent.name));
		Assert.Equal(WildShotConstController.constMonsterArray[31].HP, skulls[0].GetComponentInChildren<MonsterCtrl>().totalhp);
		float x = skulls[0].transform.position.x;
		Game.Wait(0.5f);
		Assert.True(skulls[0].transform.position.x > x);

		// Shot down they die and score their rows' 400 each.
		Game.Press("FireBtn", true);
		Assert.True(WaitFor(() => skulls.All(s => s == null || s.GetComponentInChildren<MonsterCtrl>().isDie), 5));
		Assert.True(WaitFor(() => game.huntingMonster >= 2, 1));
		Assert.True(WaitFor(() => game.scoreLabel.text == (game.huntingMonster * 400).ToString(), 1));

		// After move group 0 the map rolls to the arrival point and the wagon leaves the player on the ground; the last
		// phase of group 1 brings the Race (row 31), the boss's row 39 eight after it.
		Assert.True(WaitFor(() => playerRoot.transform.parent == null, 60));
		Assert.True(game.dontMove);
		Assert.True(WaitFor(() => GameObject.Find("Wagon") == null, 4));
		Assert.True(WaitFor(() => Named("MonsterRace(Clone)").Length == 1, 60));
		Assert.Equal(30, Named("MonsterRace(Clone)")[0].GetComponentInChildren<MonsterCtrl>().getIdx);

		// The boss comes: the castle sinks, it roars and can be aimed at, and its patterns hurt the player.
		Assert.True(WaitFor(() => GameObject.Find("Boss4(Clone)") != null, 40));
		int hunted = game.huntingMonster;
		MonsterCtrl boss = Get<MonsterCtrl>("BossBody");
		Assert.True(WaitFor(() => boss.hp > 0 && boss.isTargetPossible(), 2));
		Assert.Equal(WildShotConstController.constMonsterArray[38].HP, boss.totalhp);
		Assert.True(WaitFor(() => GameObject.Find("Castle0").transform.localPosition.y < 0, 2));
		Assert.True(WaitFor(() => Named("BoneBullet(Clone)").Length > 0, 5));
		Assert.True(WaitFor(() => Named("DragonBreath(Clone)").Length > 0, 20));
		Assert.True(WaitFor(() => player.hp < player.totalHp, 20));

		// Its death: it screams, runs off and clears the stage, which wraps the run to stage 1 one level up.
		Assert.True(WaitFor(() => boss.isDie, 120));
		Assert.Equal(hunted + 1, game.huntingMonster);
		Assert.True(WaitFor(() => game.clearFlag, 8));
		Assert.True(game.stageResultSprite.enabled);
		Assert.Equal(1, Constants.stageNumber);
		Assert.Equal(2, Constants.gameLevel);
		Assert.True(WaitFor(() => Application.loadedLevelName == "scRanking_N", 6));
		Assert.True(Constants.isGameResult);
		Game.Wait(1);
		Game.Click("Btn_ClearMap");
		Assert.False(Constants.isGameResult);
		Assert.Equal(0, Engine.errorCount);
	}

	[Fact]
	public void RelayCarriesHpStaminaAndBurningFromStageOneIntoStageTwoAndDyingEndsItInTheLobby()
	{
		// A user with a challenge ticket, and rubies (so the game over box counts down).
		ToLobby(7, () => { Constants.user.inDekaronNumber = 1; Constants.user.Ruby = 5; });
		Game.Click("Btn_ChallengeMode");
		Assert.False(Constants.isNormalGame);
		Assert.Equal("1", Text("DekaronNum"));
		Game.Click("Btn_Start");
		Assert.Equal(0, Constants.user.inDekaronNumber);
		Game.Wait(0.5f);

		// The relay's poster: stage 1's boss, without the drop stars of the normal game.
		Assert.Equal("scLoading", Application.loadedLevelName);
		Assert.Equal("wanted_boss01", Poster(1));
		Assert.All(Enumerable.Range(1, 4), i => Assert.Null(GameObject.Find("DropStar" + i)));
		Assert.True(WaitFor(() => GameObject.Find("Player_Anim") != null, 10));
		Assert.Equal("scStage01", Application.loadedLevelName);
		Game.Wait(0.5f);
		PlayerCtrl_Button player = Get<PlayerCtrl_Button>("Player_Anim");
		GameManager01 game = Get<GameManager01>("GameManager");

		// A roll spends stamina; then the player fires until move group 0 is cleared (no boss level in a relay).
		float stamina = player.stamina;
		Game.Press("Btn_Left", true);
		Game.Press("Btn_Left", false);
		Game.Press("Btn_Left", true);
		Assert.True(WaitFor(() => player.stamina < stamina, 1));
		Game.Press("Btn_Left", false);
		Game.Press("FireBtn", true);
		Assert.True(WaitFor(() => game.clearFlag, 90));
		Assert.True(game.stageResultTotalScore.enabled);
		Assert.Equal(2, Constants.stageNumber);

		// Five seconds later scLoading, with the player's HP, stamina and burning as they were.
		int hp = 0, burning = 0;
		float left = 0;
		Assert.True(WaitFor(() =>
		{
			if (player != null) { hp = player.hp; left = player.stamina; burning = player.feverCount; }
			return Application.loadedLevelName == "scLoading";
		}, 6));
		Assert.True(left < stamina && burning > 0);
		Assert.Equal(hp, Constants.inGameCurrentHP);
		Assert.Equal((int)left, Constants.inGameCurrentStamina);
		Assert.InRange(Constants.inGameCurrentBurning, burning, burning + 1);
		int score = Constants.score;
		Assert.True(score > 0);
		Game.Frames(1);

		// The poster: stage 1's boss stamped clear beside stage 2's, still no drop stars; then stage 2 with the player as it left.
		Assert.Equal("wanted_boss01", Poster(1));
		Assert.Equal("wanted_boss02", Poster(2));
		Assert.True(WaitFor(() => GameObject.Find("ClearImg") != null, 3));
		Assert.All(Enumerable.Range(1, 4), i => Assert.Null(GameObject.Find("DropStar" + i)));
		Assert.True(WaitFor(() => Application.loadedLevelName == "scStage02", 8));
		Assert.True(WaitFor(() => GameObject.Find("Player_Anim") != null, 1));
		Game.Frames(1);
		player = Get<PlayerCtrl_Button>("Player_Anim");
		Assert.Equal(Constants.inGameTotalHP, player.totalHp);
		Assert.Equal(Constants.inGameCurrentHP, player.hp);
		Assert.Equal(Constants.inGameCurrentStamina, (int)player.stamina);
		Assert.InRange(player.feverCount, Constants.inGameCurrentBurning, Constants.inGameCurrentBurning + 1);

		// Without firing the player dies there: the game over box counts down and the relay ends with its result in the
		// lobby.
		AimCtrlAutoTarget aim = GameObject.FindGameObjectWithTag("AIM").GetComponent<AimCtrlAutoTarget>();
		Assert.True(WaitFor(() =>
		{
			if (aim.isFire) Game.Press("FireBtn", false);
			return player.hp < 1;
		}, 120));
		Assert.True(WaitFor(() => GameObject.Find("GameOverMessageBox") != null, 3));
		Assert.True(WaitFor(() => Application.loadedLevelName == "scRanking_N", 6));
		Assert.True(Constants.isGameResult);
		Game.Wait(1);
		Assert.NotNull(GameObject.Find("ClearPopUp"));
		Assert.True(Constants.score >= score);
		Assert.Equal(Constants.score.ToString(), Get<UILabel>("ClearScore").text);
		Game.Click("Btn_ClearMap");
		Assert.False(Constants.isGameResult);
		Assert.Equal(0, Engine.errorCount);
	}

	[Fact]
	public void ARelayStartedWithASkipRunsTheFourStagesAndWrapsToStageOneWithBothBossesOnThePoster()
	{
		// A user with a challenge ticket and a level-30 Rosy; the first skip starts the relay at difficulty 2.
		ToLobby(7, () => { Constants.user.inDekaronNumber = 1; Constants.user.Gold = 5000; });
		Constants.selectedCharacter.CharLevel = 30;
		Game.Click("Btn_ChallengeMode");
		Game.Click("NextLev1");
		Assert.Equal(2, Constants.gameLevel);
		Game.Click("Btn_Start");

		// Each stage is fired through to its clear, and scLoading brings the next.
		for (int stage = 1; stage <= 4; stage++)
		{
			Assert.True(WaitFor(() => GameObject.Find("Player_Anim") != null, 15));
			Game.Wait(0.5f);
			Game.Press("FireBtn", true);
			GameManager01 game = Get<GameManager01>("GameManager");
			Assert.True(WaitFor(() => game.clearFlag, 60));
			Assert.True(WaitFor(() => Application.loadedLevelName == "scLoading", 10));
		}

		// Stage 4's clear wraps the relay to stage 1 one level up, whose poster shows stage 4's boss beside stage 1's.
		Game.Frames(1);
		Assert.Equal(1, Constants.stageNumber);
		Assert.Equal(3, Constants.gameLevel);
		Assert.Equal("wanted_boss04", Poster(1));
		Assert.Equal("wanted_boss01", Poster(2));
		Assert.Equal(0, Engine.errorCount);
	}
}
