// Scene builder of scStage02: the scene the stages share (ScStage01.Stage) with the HP bar of MonsterCtrlSt2, and the
// prefabs pref_Enemy holds: one per monster AIType the stage-2 spawn files name (1 NINJA, 2 BLUENINJA, 3 BLADEMAN; the
// slots of the types they don't name stay empty), then the mid-boss pair in slots 11 and 12 (row 23, AIType 12) that
// spwanMidBoss drops from Point29 and Point30. The player comes from the additive player scene.
// World as in stage 1: the camera shows x -1.78..1.78, y -1..1; monsters stand at z 0, the player at z -5.
using UnityEngine;
using static SceneKit;

static class ScStage02
{
	public static void Build()
	{
		GameManager01 game = ScStage01.Stage(2);

		// Spawn points: the ninjas stand on Point01..Point06 (the spawn files name no other); the mid-bosses come down from
		// Point29 and Point30, high beyond the sides.
		Vector3[] places = new Vector3[30];
		for (int i = 0; i < 28; i++) places[i] = new Vector3(-1.25f + 0.5f * (i % 6), 0.3f, 0);
		places[28] = new Vector3(-2.5f, 1.5f, 0);
		places[29] = new Vector3(2.5f, 1.5f, 0);
		game.SpawnPoint_Enemy = ScStage01.SpawnPoints(places);
		// BOSS1 leaps between Point_MidBoss_1..5 on the left and middle, the other between 6..9 on the right.
		GameObject arena = Obj("MidBossPoints");
		for (int i = 1; i <= 9; i++)
			Obj("Point_MidBoss_" + i, arena).transform.position = new Vector3(0.35f * (i - 5), 0.3f, 0);

		// The ninjas throw shurikens at the player's body; the blade man's blade arcs under gravity and BladeEnd would stick it
		// where it meets a STANDING collider (the scene has none).
		GameObject shuriken = ScStage01.Shot("MobShuriken", "BULLETSURIKEN");
		GameObject blade = ScStage01.Shot("MobBlade", "BLADE");
		Add<Rigidbody>(blade);
		Add<tk2dAnimatedSprite>(blade.transform.Find("Bullet").gameObject);
		Add<BladeEnd>(blade);
		game.pref_Enemy = new GameObject[] { Monster("MonsterNinja", "NINJA", shuriken), Monster("MonsterBlueNinja", "BLUENINJA", shuriken),
			Monster("MonsterBladeMan", "BLADEMAN", blade), null, null, null, null, null, null, null, null,
			MidBoss("MidBoss1", "BOSS1"), MidBoss("MidBoss2", "BOSS2") };
		// The mid-bosses' row of ConstMonster (row 23; a RUMBLEBOOM would set this from its own row).
		game.myStageBossIdx = 22;
	}

	// A monster: the root carries the tag the aim looks for, its box for the shots' rays, the path animation with its
	// events and MonsterAiCtrl; the body carries MonsterCtrlSt2 (which builds the Monster* wrapper of its type).
	// As its st2 path clip starts, the monster can be aimed at and stands to attack, as the clips' events told MonsterAiCtrl.
	static GameObject Monster(string name, string type, GameObject shot)
	{
		GameObject root = Prefab(name);
		root.tag = "MONSTER";
		Animation path = Add<Animation>(root);
		path.AddEvent("st2_p", 0, "setTargetPossible");
		path.AddEvent("st2_p", 0, "setIdle", 1);
		Add<BoxCollider>(root).size = new Vector3(0.3f, 0.4f, 0.4f);
		MonsterAiCtrl ai = Add<MonsterAiCtrl>(root);
		ai.stage = 2;
		GameObject body = Obj("Monster", root);
		body.tag = "MONSTER_BODY";
		ai.myMonster = body;
		MonsterCtrlSt2 monster = Body(body, type);
		monster.bulletPrefab = shot;
		return root;
	}

	// The body: its sprite, the drops and effects the stage shares, the fire point, the shadow that the ninjas and the
	// mid-bosses hide when they jump.
	static MonsterCtrlSt2 Body(GameObject body, string type)
	{
		Add<tk2dAnimatedSprite>(body);
		MonsterCtrlSt2 monster = Add<MonsterCtrlSt2>(body);
		monster.MONSTER_TYPE = type;
		monster.sparkPrefab = ScStage01.spark;
		monster.coinPrefab = ScStage01.coin;
		monster.coinPocketPrefab = ScStage01.pocket;
		monster.heartPrefab = ScStage01.heart;
		monster.itemBulletPrefab = ScStage01.ammo;
		monster.dmgNum = ScStage01.dmgNum;
		monster.firePos = Point(body, "FirePoint01", new Vector3(0, 0.1f, 0));
		monster.monsterShadow = Child<tk2dSprite>(body, "Shadow").gameObject;
		return monster;
	}

	// A mid-boss: MidBossCtrl on the root, which the aim targets; BOSS1 leaps and sends shockwaves along the ground from
	// its two fire points, the other breathes four fireballs from its first.
	static GameObject MidBoss(string name, string type)
	{
		GameObject root = Prefab(name);
		root.tag = "MONSTER";
		Add<BoxCollider>(root).size = new Vector3(0.5f, 0.6f, 0.4f);
		MidBossCtrl boss = Add<MidBossCtrl>(root);
		boss.type = type;
		GameObject body = Obj("MidBossBody", root);
		body.tag = "MONSTER_BODY";
		boss.mobCtrl = Body(body, "MIDBOSS");
		boss.firePos1 = Obj("FirePos1", root).transform;
		boss.firePos2 = Point(root, "FirePos2", new Vector3(-0.2f, -0.2f, 0));
		boss.firePos3 = Point(root, "FirePos3", new Vector3(0.2f, -0.2f, 0));
		if (type == "BOSS1")
		{
			GameObject shock = Prefab("MidBossShock");
			shock.tag = "MOB_BULLET";
			Add<MidBossShockCtrl>(shock);
			Add<BulletDmgCtrl>(shock);
			ScStage01.Trigger(shock, new Vector3(0.6f, 0.3f, 0.3f));
			boss.shockPrefab = shock;
			// The wind-up, the two waves and the dust of the attack, shown in turn.
			boss.shockOBJ = new GameObject[4];
			for (int i = 0; i < 4; i++) boss.shockOBJ[i] = Child<tk2dAnimatedSprite>(root, "Shock" + i, false).gameObject;
		}
		else
		{
			GameObject breath = Prefab("MidBossBreath");
			breath.tag = "MOB_BULLET";
			MidBossFireGroupCtrl fire = Add<MidBossFireGroupCtrl>(breath);
			Add<BulletDmgCtrl>(breath);
			ScStage01.Trigger(breath, new Vector3(0.2f, 0.2f, 0.2f));
			fire.myChild = Child<tk2dAnimatedSprite>(breath, "Fire").gameObject;
			fire.explosion = ScStage01.Effect("BreathExplosion");
			fire.explosionSf = ScStage01.Effect("BreathSmoke");
			boss.breathPrefab = breath;
		}
		return root;
	}
}

