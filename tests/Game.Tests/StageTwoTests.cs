// A run of stage 2 from the lobby: the stage map's boss level with the stage arrow turned to stage 2 (scRanking_N),
// scStage02 with its ninjas from the spawn files, the mid-boss pair at the end, the clear and its result in the lobby.
using System.Linq;
using UnityEngine;
using Xunit;

public class StageTwoTests : GameTest
{
	[Fact]
	public void StageTwoFromTheSelectArrowRunsTheNinjasAndTheMidBossPairToItsClear()
	{
		// A user with level 5 open and a level-30 Rosy, who can outlast the pair.
		StageOneTests.ToLobby(6, () => { Constants.user.LevNum = 4; Constants.user.Gold = 500; });
		Constants.selectedCharacter.CharLevel = 30;
		Game.Click("Btn_NormalMode");
		Game.Click("Lev05");
		Game.Click("Item44");
		Assert.Equal(1, Constants.AttackBuff);
		for (int i = 0; i < 4 && Constants.stageNumber != 2; i++) Game.Click("Btn_StageNext");
		// At difficulty 2 the stage's own monsters come (the rows below).
		Game.Click("Btn_LevNext");
		Assert.Equal("scStage02", Constants.SELECTED_STAGE_NAME);
		Assert.Equal(1, ChangeLev.open);
		Game.Click("Btn_Start");
		Assert.True(WaitFor(() => GameObject.Find("Player_Anim") != null, 10));
		Assert.Equal("scStage02", Application.loadedLevelName);
		Game.Wait(0.5f);
		GameManager01 game = Get<GameManager01>("GameManager");
		PlayerCtrl_Button player = Get<PlayerCtrl_Button>("Player_Anim");

		// The first pattern: a ninja (row 14) on Point02 and a blue ninja (row 15) on Point05; they stand and throw
		// shurikens that hurt the player.
		Assert.True(WaitFor(() => GameObject.FindGameObjectsWithTag("MONSTER").Length == 2, 4));
		GameObject ninja = Named("MonsterNinja(Clone)").Single();
		GameObject blue = Named("MonsterBlueNinja(Clone)").Single();
		Assert.Equal("Point02", ninja.GetComponent<MonsterAiCtrl>().pName);
		Assert.Equal("Point05", blue.GetComponent<MonsterAiCtrl>().pName);
		Assert.True(WaitFor(() => Named("MobShuriken(Clone)").Length > 0, 3));
		Assert.True(WaitFor(() => player.hp < player.totalHp, 3));
		Assert.Equal(WildShotConstController.constMonsterArray[13].HP, ninja.GetComponentInChildren<MonsterCtrlSt2>().totalhp);

		// Shot down they die and score their rows' 200 each.
		Game.Press("FireBtn", true);
		Assert.True(WaitFor(() => game.huntingMonster >= 2, 5));
		Assert.True(ninja.GetComponentInChildren<MonsterCtrlSt2>().isDie);
		Assert.True(WaitFor(() => game.scoreLabel.text == (game.huntingMonster * 200).ToString(), 1));

		// After both move groups the mid-boss pair comes: the first leaps between its points with shockwaves, the
		// other breathes fire.
		Assert.True(WaitFor(() => GameObject.Find("MidBoss1(Clone)") != null, 120));
		Assert.Equal(30, game.huntingMonster);
		GameObject boss1 = GameObject.Find("MidBoss1(Clone)");
		Assert.NotNull(GameObject.Find("MidBoss2(Clone)"));
		Vector3[] points = Enumerable.Range(1, 5).Select(i => GameObject.Find("Point_MidBoss_" + i).transform.position).ToArray();
		Assert.True(WaitFor(() => boss1.transform.position == points[0], 3));
		Assert.True(WaitFor(() => Named("MidBossShock(Clone)").Length > 0, 5));
		Assert.True(WaitFor(() => Named("MidBossBreath(Clone)").Length == 4, 5));
		Assert.True(WaitFor(() => boss1 == null || points.Skip(1).Any(p => p == boss1.transform.position), 10));
		// With the fire held back it lives on, and from its fifth point, the middle, it leaps onto the player.
		Game.Press("FireBtn", false);
		Vector3 landing = GameObject.Find("Player").transform.position + new Vector3(0, 0.5f, 2.6f);
		Assert.True(WaitFor(() => boss1.transform.position == landing, 120));
		Game.Press("FireBtn", true);

		// The first death leaves the stage running; the second clears it with a perfect (32 hunted of 30 spawned, x2).
		Assert.True(WaitFor(() => game.midbossDead, 120));
		Assert.False(game.clearFlag);
		Assert.True(WaitFor(() => game.clearFlag, 120));
		Assert.Equal(32, game.huntingMonster);
		Assert.Equal("font_perfect", game.stageResultSprite.spriteName);
		Assert.Equal(52000, Constants.score);
		Assert.Equal(3, Constants.stageNumber);
		Assert.Equal(5, Constants.user.LevNum);

		// The result reaches the lobby.
		Assert.True(WaitFor(() => Application.loadedLevelName == "scRanking_N", 6));
		Game.Wait(1);
		Assert.Equal("52000", Text("ClearScore"));
		Assert.Equal(0, Engine.errorCount);
	}
}
