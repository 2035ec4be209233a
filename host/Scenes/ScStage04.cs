// Scene builder of scStage04: the scene the stages share (ScStage01.Stage), the wagon the player rides, the castle the
// boss brings down, and the prefabs pref_Enemy holds: one per monster AIType the stage-4 spawn files name (1 SKULL,
// 2 SKULLARCHER, 3 SKULLARCHERARMORED, 4 ZOMBIE, 5 GHOSTWITCH, 6 RACE), then the boss (spwanBoss takes the last one).
// World as in stage 1: the camera shows x -1.78..1.78, y -1..1; monsters stand at z 0, the player at z -5.
using UnityEngine;
using static SceneKit;

static class ScStage04
{
	public static void Build()
	{
		GameManager01 game = ScStage01.Stage();
		GameMgrChangeCtrl change = GameObject.Find("GameManagerChangeCtrl").GetComponent<GameMgrChangeCtrl>();

		// Spawn points: Point01 is where the boss lands, 02 and 03 the archers' posts, 04..08 the low points off the left
		// edge, under the middle layer, from where the skulls and zombies run at the player; 09 the witch's, 10 the Race's.
		game.SpawnPoint_Enemy = ScStage01.SpawnPoints(new Vector3(0, 0.35f, 1), new Vector3(-0.7f, 0.4f, 0), new Vector3(0.7f, 0.4f, 0),
			new Vector3(-1.9f, -0.35f, 0), new Vector3(-2.1f, -0.3f, 0), new Vector3(-1.8f, -0.4f, 0), new Vector3(-2, -0.25f, 0),
			new Vector3(-2.2f, -0.35f, 0), new Vector3(0, 0.65f, 0.5f), new Vector3(1.1f, 0.3f, 0));
		for (int i = 3; i < 8; i++) game.SpawnPoint_Enemy[i].parent = game.landMiddle.transform;
		game.pref_Enemy = new GameObject[] { Runner("MonsterSkull", "SKULL"), ScStage01.Monster("MonsterSkullArcher", "SKULLARCHER"),
			ScStage01.Monster("MonsterSkullArcherArmored", "SKULLARCHERARMORED"), Runner("MonsterZombie", "ZOMBIE"), Witch(),
			ScStage01.Monster("MonsterRace", "RACE", true), Boss() };
		// The boss's row of ConstMonster (row 39; a Race sets the same from its own row).
		game.myStageBossIdx = 38;

		// The wagon the player rides until the boss section: it rolls to and fro between its first two points, then
		// slowly to the third, and leaves when the map reaches the arrival point.
		GameObject wagon = Obj("Wagon");
		wagon.transform.position = new Vector3(0, -0.6f, -5);
		WagonMoveCtrl ride = Add<WagonMoveCtrl>(wagon);
		ride.gmC = change;
		ride.wagon = wagon.transform;
		ride.mysprite = new tk2dSprite[] { Add<tk2dSprite>(wagon) };
		ride.limiteL = Point(wagon, "WagonLimitL", new Vector3(-0.5f, 0, 0));
		ride.limiteR = Point(wagon, "WagonLimitR", new Vector3(0.5f, 0, 0));
		ride.movepoint = new Transform[] { Point(null, "WagonPoint1", new Vector3(-0.3f, -0.6f, -5)),
			Point(null, "WagonPoint2", new Vector3(0.3f, -0.6f, -5)), Point(null, "WagonPoint3", new Vector3(-2.5f, -0.6f, -5)) };
		change.wagon = wagon;
		change.arrivePointT = Point(null, "ArrivePoint", new Vector3(-1.2f, 0, 20));

		// The castle behind, whose pieces sink as the boss comes.
		BuildingsCtrl castle = Child<BuildingsCtrl>(game.landMount, "Castle_1");
		castle.dustsPoint = Obj("DustsPoint", castle.gameObject);
		castle.dustsPrefab = Prefab("Dusts");
		castle.castile = new GameObject[3];
		for (int i = 0; i < 3; i++) castle.castile[i] = Child<tk2dSprite>(castle.gameObject, "Castle" + i).gameObject;
	}

	// A skull or zombie: ZombieAndSkullCtrl runs it at the player and makes it leap when close; its bite shows as it attacks.
	static GameObject Runner(string name, string type)
	{
		GameObject root = ScStage01.Monster(name, type);
		MonsterCtrl monster = root.transform.Find("Monster").GetComponent<MonsterCtrl>();
		monster.MessageBox = Obj("MessageBox", monster.gameObject);
		monster.otherOBJ = new GameObject[] { Child<tk2dAnimatedSprite>(monster.gameObject, "Bite", false).gameObject };
		ZombieAndSkullCtrl run = Add<ZombieAndSkullCtrl>(root);
		run.monsterAI = root.GetComponent<MonsterAiCtrl>();
		run.monsterCtrl = monster;
		Add<Rigidbody>(root).useGravity = false;
		return root;
	}

	// The ghost witch: bones, its sign, and the blast it leaves when it dies.
	static GameObject Witch()
	{
		GameObject root = ScStage01.Monster("MonsterGhostWitch", "GHOSTWITCH", true);
		MonsterCtrl monster = root.transform.Find("Monster").GetComponent<MonsterCtrl>();
		monster.MessageBox = Obj("MessageBox", monster.gameObject);
		monster.bigExplosion = ScStage01.Effect("GhostExplosion");
		return root;
	}

	// The stage-4 boss: st4BossCtrl on the root with its bones, the body's MonsterCtrl of type DRAGON, the BossCollider the
	// aim's rays hit; the claws, wind, mouth points; the places it moves to, the bone volley's points and the breath's
	// start (outOBJ, left in the world at the origin when it comes); its shots and the blasts of its death. Its entrance clip
	// plays from the start: as it comes it roars (opening), and when the clip has played it can be aimed at and starts its
	// patterns, as the clip's events told st4BossCtrl.
	static GameObject Boss()
	{
		GameObject root = Prefab("Boss4");
		Animation clips = Add<Animation>(root);
		clips.AddEvent("Opening", 0, "opening");
		clips.AddEvent("Opening", AnimationState.CLIP_TIME, "targerPosible");
		clips.AddEvent("Opening", AnimationState.CLIP_TIME, "startPlayIdle");
		clips.Play("Opening");
		st4BossCtrl boss = Add<st4BossCtrl>(root);
		GameObject body = Obj("BossBody", root);
		body.tag = "MONSTER_BODY";
		MonsterCtrl monster = ScStage01.Body(body, "DRAGON", true);
		monster.bossCtrl = boss;
		boss.boneAni = monster.boneAnime;

		GameObject collider = Obj("BossCollider", root);
		collider.tag = "MONSTER";
		Add<BoxCollider>(collider).size = new Vector3(1, 0.6f, 0.6f);
		Add<BossCollCtrl>(collider).boss = body;

		// The claws reach down to the player's line when the boss stands over it.
		boss.handColiender = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject hand = Obj("Hand" + i, root);
			hand.tag = "DRAGON_HAND";
			hand.transform.localPosition = new Vector3(i == 0 ? -0.25f : 0.25f, -0.4f, -2);
			Add<BulletDmgCtrl>(hand);
			ScStage01.Trigger(hand, new Vector3(0.4f, 0.4f, 1));
			boss.handColiender[i] = hand;
		}
		boss.dragonWind = new ParticleEmitter[] { Child<ParticleEmitter>(root, "WindL"), Child<ParticleEmitter>(root, "WindR") };
		boss.boneFirePos = Point(root, "BoneFirePos", new Vector3(0, 0.3f, 0));
		boss.shoutPosition = Point(root, "ShoutPosition", new Vector3(0, 0.1f, -0.2f));

		// Its places (0 stand, 1 over the player's line, 2 breath and scream, 3 the player's body, 4 and 5 the death blasts,
		// 6 off the right edge), the bone volley's seven points above the player's line, the breath's start.
		GameObject places = Obj("DragonPositions", root);
		Vector3[] at = { new Vector3(0, 0.3f, 1), new Vector3(0, 0.1f, -1.5f), new Vector3(0, 0.4f, 1.5f), Vector3.zero,
			new Vector3(-0.5f, -0.3f, 0), new Vector3(0.5f, -0.3f, 0), new Vector3(3.5f, 0.3f, 1) };
		boss.dragonPositoin = new Transform[at.Length];
		for (int i = 0; i < at.Length; i++) boss.dragonPositoin[i] = Point(places, "DragonPosition" + i, at[i]);
		GameObject volley = Obj("BonePositions", root);
		boss.boneBulletPosition = new Transform[7];
		for (int i = 0; i < 7; i++) boss.boneBulletPosition[i] = Point(volley, "BonePosition" + i, new Vector3(-1.2f + 0.4f * i, 1.2f, -5));
		boss.breasthPosition = Obj("BreathPosition", root).transform;
		boss.outOBJ = new Transform[] { places.transform, volley.transform, boss.breasthPosition };

		// The patterns of each phase (0 stand with a bone volley, 1 breath, 2 scream, 3 claws).
		int[][] patterns = { new[] { 0, 1, 0, 3 }, new[] { 1, 0, 3, 2 }, new[] { 2, 1, 3, 0 }, new[] { 3, 1, 2, 3 }, new[] { 3, 2, 1, 3 } };
		for (int i = 0; i < 5; i++) boss.patternV[i] = new PatternV { patterNum = patterns[i] };

		// The shout's rings, the breath that bursts in chained blasts (st04BossBoom), the bones that fall from the volley's
		// points and lie a while, the bones that rise from the ground, the blasts of its death.
		GameObject shout = ScPlayerRosy.Effect("DragonShout");
		Add<Animation>(shout);
		Add<ShoutCtrl>(shout).myspeed = 3;
		boss.myShout = shout;
		GameObject breath = ScStage01.Shot("DragonBreath", "BREATH");
		GameObject boom = Prefab("BreathBoom");
		st04BossBoom chain = Add<st04BossBoom>(boom);
		chain.nextBoom = new[] { Blast(boom, "NextBoom0", -0.3f), Blast(boom, "NextBoom1", 0.3f) };
		chain.lastBoom = new[] { Blast(boom, "LastBoom0", -0.6f), Blast(boom, "LastBoom1", 0.6f) };
		breath.GetComponent<MobBulletCtrl>().bulletChip = boom;
		boss.brethPrefeb = breath;
		boss.boneDumy = ScPlayerRosy.Effect("BoneDummy");
		GameObject bone = ScStage01.Shot("BoneBullet", "BONE");
		MobBulletCtrl fall = bone.GetComponent<MobBulletCtrl>();
		fall.explosionEffect = bone.transform.Find("Bullet").gameObject;
		// The bone that lies where it fell; its box is what MobBulletCtrl switches off as it fades.
		fall.bulletChip = Child<tk2dSprite>(bone, "LandedBone", false).gameObject;
		Add<BoxCollider>(fall.bulletChip);
		boss.boneBullet = bone;
		boss.groundEffect = Ground("BoneGround", false);
		boss.deadBoom = Ground("DeadBoom", true);
		return root;
	}

	// One blast of a chain: it hurts the player where it bursts.
	static GameObject Blast(GameObject parent, string name, float x)
	{
		GameObject go = Child<tk2dAnimatedSprite>(parent, name, false).gameObject;
		go.tag = "MOB_BULLET";
		go.transform.localPosition = new Vector3(x, 0, 0);
		Add<BulletDmgCtrl>(go);
		ScStage01.Trigger(go, new Vector3(0.3f, 0.3f, 1));
		return go;
	}

	// GraoundATT's row of pieces shown one after another: bones that rise from the ground with one of their clips and
	// hurt (boss false), or the blasts of the boss's death (boss true).
	static GameObject Ground(string name, bool boss)
	{
		GameObject go = Prefab(name);
		GraoundATT att = Add<GraoundATT>(go);
		att.dmg = boss;
		att.ATT = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			att.ATT[i] = Child<tk2dAnimatedSprite>(go, "Piece" + i, false).gameObject;
			att.ATT[i].transform.localPosition = new Vector3(-0.8f + 0.4f * i, 0, 0);
			if (boss) continue;
			Add<Animation>(att.ATT[i]);
			Add<EffectController>(att.ATT[i]);
			Blast(att.ATT[i], "Bone", 0).SetActive(true);
		}
		return go;
	}
}

