// A run of stage 3 (scStage03) from the lobby: the building collapses after the first move group, the stage-3 monsters
// spawn and die, and the stage clears by the boss's death (a boss level) or at spwanBoss (a level without one).
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static StageOneTests;

public class StageThreeTests : GameTest
{
	[Theory]
	[InlineData("Lev05", 1)]
	[InlineData("Lev02", 0)]
	public void StageThreeCollapsesTheBuildingAndClearsByTheBossOrAtItsPlace(string level, int open)
	{
		// A level of the stage map, then the pre-stage screen's arrow to stage 3, START.
		ToLobby(11, () => Constants.user.LevNum = 4);
		Game.Click("Btn_NormalMode");
		Game.Click(level);
		for (int i = 0; i < 4 && Constants.stageNumber != 3; i++) Game.Click("Btn_StageNext");
		Assert.Equal(3, Constants.stageNumber);
		Assert.Equal(open, ChangeLev.open);
		Game.Click("Btn_Start");
		Assert.True(WaitFor(() => GameObject.Find("Player_Anim") != null, 10));
		Assert.Equal("scStage03", Application.loadedLevelName);
		Game.Wait(0.5f);
		GameObject gm = GameObject.Find("GameManager");
		GameManager01 game = gm.GetComponent<GameManager01>();
		MonsterSpwanCtrl spawn = gm.GetComponent<MonsterSpwanCtrl>();
		Game.Press("FireBtn", true);

		// The first wave: the turret on its ledge counts itself out of the wave as it unfolds; it is no target.
		Assert.True(WaitFor(() => GameObject.Find("MonsterTurret(Clone)") != null, 4));
		MonsterCtrl turret = GameObject.Find("MonsterTurret(Clone)").GetComponentInChildren<MonsterCtrl>();
		Assert.True(WaitFor(() => turret.MessageBox.activeSelf, 2));
		Assert.Equal(Named("MonsterFlyMan(Clone)").Length, spawn.monsterCount);
		Assert.False(turret.isTargetPossible());

		// Move group 0: flymen, spiders and gunner girls come and are shot down; then the building falls in turn, the
		// turret with it, the rail shakes the player on it and the layers go down.
		HashSet<string> seen = new HashSet<string>();
		Assert.True(WaitFor(() =>
		{
			foreach (GameObject m in GameObject.FindGameObjectsWithTag("MONSTER")) seen.Add(m.name);
			return gm.GetComponent<MonsterSpwanExport>().moveValue == 1;
		}, 60));
		Assert.Subset(seen, new HashSet<string> { "MonsterFlyMan(Clone)", "MonsterSpider(Clone)", "MonsterGunnerGirl(Clone)" });
		Assert.Equal(10, game.huntingMonster);
		Assert.True(game.buildinngFlag);
		Assert.True(turret.isDie);
		Assert.True(WaitFor(() => GameObject.Find("BuildingRuin") != null, 4));
		Assert.Null(GameObject.Find("Building6"));
		Assert.True(WaitFor(() => GameObject.Find("Player").transform.parent == GameObject.Find("Rail").transform, 1));
		Assert.True(game.landLow.transform.position.y < 0);

		// Move group 1, then the boss, or the clear in its place.
		if (open == 0)
		{
			Assert.True(WaitFor(() => game.clearFlag, 60));
			Assert.Null(GameObject.Find("MonsterSt3Boss(Clone)"));
			Assert.Equal(20, game.huntingMonster);
			return;
		}
		Assert.True(WaitFor(() => GameObject.Find("MonsterSt3Boss(Clone)") != null, 60));
		Assert.Equal(20, game.huntingMonster);
		Game.Frames(1);
		GameObject boss = GameObject.Find("MonsterSt3Boss(Clone)");
		Assert.NotNull(boss.GetComponentInChildren<MonsterSt3BossHead>());
		// The boss has row 30's stats, its missiles row 27's (the boss's row - 3).
		Assert.Equal(WildShotConstController.constMonsterArray[29].HP, boss.GetComponentInChildren<MonsterCtrl>().totalhp);
		Assert.Equal(WildShotConstController.constMonsterArray[26].HP, GameObject.Find("Missile0").GetComponent<MonsterCtrl>().totalhp);
		GameObject collider = boss.transform.Find("BossCollider").gameObject;

		// Its two missiles are shot down first; only then does the aim find the boss itself.
		Assert.True(WaitFor(() => GameObject.Find("Missile0") == null && GameObject.Find("Missile1") == null, 20));
		Assert.NotEqual("MONSTER", collider.tag);
		Assert.Equal(22, game.huntingMonster);
		Assert.True(WaitFor(() => collider.tag == "MONSTER", 2));

		// It fires its head, its eyes and its drones back; its death clears the stage.
		bool head = false, eyes = false, drones = false;
		Assert.True(WaitFor(() =>
		{
			head = head || Named("St3HeadBullet(Clone)").Length > 0;
			eyes = eyes || Named("St3BossBeam(Clone)").Length > 0;
			drones = drones || Named("MonsterFlyBoom(Clone)").Length > 0;
			return game.clearFlag;
		}, 150));
		Assert.True(head && eyes && drones);
		Assert.True(game.bossClearFlag);
		Assert.Equal(23, game.huntingMonster);
		Assert.True(game.stageResultSprite.enabled);
		Assert.Equal(4, Constants.stageNumber);

		// Five seconds later the lobby, with the result popup.
		Assert.True(WaitFor(() => Application.loadedLevelName == "scRanking_N", 6));
		Game.Wait(1);
		Assert.NotNull(GameObject.Find("ClearPopUp"));
		Assert.True(Constants.isGameResult);
		Assert.Equal(0, Engine.errorCount);
	}
}
