// Scene builder of scStage03: the scene the stages share (ScStage01.Stage) on a building that collapses after the first
// move group (BuildingDestroy on "GroundOBJ_1" brings its six parts down and starts the rail's shaking; GameManager01 then
// scrolls the map layers down), and the prefabs pref_Enemy holds, by the AIType of the stage-3 rows of ConstMonster:
// 1 FLYMAN (row 24), 2 SPIDER (25), 3 TURRET (26), 6 GUNNERGIRL (29), then the boss (30) that spwanBoss takes last; slots 4
// and 5 stay empty (row 27 is what the boss's missiles take, row 28 its drones). The player comes from the additive
// player scene. World as in stage 1: the camera shows x -1.78..1.78, y -1..1; monsters at z 0, the player at z -5.
using UnityEngine;
using static SceneKit;

static class ScStage03
{
	// The explosion of the monsters that blow up.
	static GameObject explosion;

	public static void Build()
	{
		GameManager01 game = ScStage01.Stage();
		GameObject map = game.landLow.transform.parent.gameObject;
		// The layers go down, slowly, once the building falls.
		game.lowSpeed = 0.02f;
		game.middleSpeed = 0.015f;
		game.topSpeed = 0.01f;
		game.mountSpeed = 0.005f;

		// The building: six parts that crumble in turn, their dust, the ruin left standing, and the rail that shakes the
		// player from then on.
		GameObject rail = map.transform.Find("Rail").gameObject;
		rail.GetComponent<GroundShake>().enabled = false;
		BuildingDestroy building = Add<BuildingDestroy>(map.transform.Find("GroundOBJ_1").gameObject);
		building.enabled = false;
		building.rail = rail;
		building.desroyBuilding = new GameObject[6];
		building.dustOBJ = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			building.desroyBuilding[i] = Obj("Building" + (i + 1), building.gameObject);
			building.desroyBuilding[i].transform.localPosition = new Vector3(-1.5f + 0.6f * i, -0.9f, 1);
			Add<Animation>(building.desroyBuilding[i]);
			building.dustOBJ[i] = Child<tk2dAnimatedSprite>(building.desroyBuilding[i], "Dust", false).gameObject;
		}
		building.changeBuilding = Child<tk2dSprite>(building.gameObject, "BuildingRuin", false).gameObject;

		// Spawn points: the spawn files name them 1-based; Point01 is where the boss hangs, Point07 the turret's ledge.
		game.SpawnPoint_Enemy = ScStage01.SpawnPoints(new Vector3(0, 0.4f, 1), new Vector3(-0.4f, 0.25f, 0), new Vector3(0.4f, 0.25f, 0),
			new Vector3(-0.9f, 0.55f, 0), new Vector3(0.9f, 0.55f, 0), new Vector3(0, 0.65f, 0), new Vector3(-1.45f, -0.15f, 0));
		explosion = ScStage01.Effect("MobExplosion");
		game.pref_Enemy = new GameObject[] { Monster("MonsterFlyMan", "FLYMAN"), Monster("MonsterSpider", "SPIDER"), Turret(), null, null,
			Monster("MonsterGunnerGirl", "GUNNERGIRL"), Boss() };
		// The boss's row of ConstMonster (row 30; the turret sets the same from its own row, 26 + 4).
		game.myStageBossIdx = 29;
	}

	// A monster as in stage 1, with stage-3 ways: it falls when it dies (its body's Rigidbody), the flyman's jet goes out,
	// the spider's legs, body and jump (StageSpiderFly) hide; the body's MessageBox is what a fallen one shows.
	static GameObject Monster(string name, string type)
	{
		GameObject root = ScStage01.Monster(name, type);
		root.GetComponent<MonsterAiCtrl>().stage = 3;
		GameObject body = root.GetComponent<MonsterAiCtrl>().myMonster;
		MonsterCtrl monster = body.GetComponent<MonsterCtrl>();
		Add<Rigidbody>(body).useGravity = false;
		monster.MessageBox = Obj("MessageBox", body, false);
		monster.bigExplosion = type == "FLYMAN" ? Obj("Jet", body) : explosion;
		if (type == "SPIDER")
		{
			monster.otherOBJ = new GameObject[3];
			for (int i = 0; i < 3; i++) monster.otherOBJ[i] = Child<MeshRenderer>(body, "Part" + i).gameObject;
			Add<StageSpiderFly>(monster.otherOBJ[2]);
		}
		return root;
	}

	// The turret on the building's ledge: its path clip's event counts it out of the wave (startTurret) and unfolds it;
	// shots don't hurt it and it is no target: it falls with the building.
	static GameObject Turret()
	{
		GameObject root = Monster("MonsterTurret", "TURRET");
		GameObject body = root.GetComponent<MonsterAiCtrl>().myMonster;
		body.name = "MonsterTurret";
		MonsterCtrl monster = body.GetComponent<MonsterCtrl>();
		monster.targetPossible = false;
		monster.otherOBJ = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			monster.otherOBJ[i] = Obj("Part" + i, body);
			Add<Animation>(monster.otherOBJ[i]);
		}
		root.GetComponent<Animation>().AddEvent("st1_p", 0.1f, "startTurret");
		return root;
	}

	// The drone the boss launches (not spawned, so without MonsterAiCtrl): it turns to the player, flies at it and blows
	// up there or on the ground (FlyBoomCtrl); its body takes its stats from row 28 (the boss's row - 2).
	static GameObject FlyBoom()
	{
		GameObject root = Prefab("MonsterFlyBoom");
		root.tag = "MONSTER";
		Add<BoxCollider>(root).size = new Vector3(0.2f, 0.2f, 0.2f);
		Add<FlyBoomCtrl>(root);
		Add<BulletDmgCtrl>(root);
		ScStage01.Body(Obj("Monster", root), "FLYBOOM").bigExplosion = explosion;
		return root;
	}

	// The boss: MonsterSt3BossCtrl on the root with the body's MonsterCtrl (ST3BOSS), two missiles (ST3MISSILE) to shoot
	// down first, the BossCollider that becomes a target after them, the head that sweeps its gun (MonsterSt3BossHead),
	// the eyes' and the mouth's lasers. Its clips' events drive it: it comes, its missiles can be aimed at, then it
	// idles, fires its eyes and, without its missiles, its drones and its mouth; after a hit it idles again. It plays Start
	// from the start (the clip that plays automatically).
	static GameObject Boss()
	{
		GameObject root = Prefab("MonsterSt3Boss");
		Animation clips = Add<Animation>(root);
		clips.SetLength("Start", 2);
		clips.AddEvent("Start", 2, "setMissileTarget");
		clips.AddEvent("Start", 2, "playAnimation", "Idle_Loop");
		clips.SetLength("Idle_Loop", 16);
		clips.AddEvent("Idle_Loop", 4, "shotPattern");
		clips.AddEvent("Idle_Loop", 9, "shotFlyBoom");
		clips.AddEvent("Idle_Loop", 12, "startMouseRazor", 1);
		clips.AddEvent("Idle_Loop", 16, "playAnimation", "Idle_Loop");
		clips.SetLength("ATT", 9);
		clips.AddEvent("ATT", 9, "startMouseRazor", 0);
		// "Hit" serves HitLeft and HitRight.
		clips.SetLength("Hit", 1);
		clips.AddEvent("Hit", 1, "playAnimation", "Idle_Loop");
		clips.Play("Start");
		MonsterSt3BossCtrl boss = Add<MonsterSt3BossCtrl>(root);

		GameObject body = Obj("BossBody", root);
		body.tag = "MONSTER_BODY";
		MonsterCtrl monster = boss.myMonsterCtrl = ScStage01.Body(body, "ST3BOSS");
		// A target as it stands: its collider's tag keeps the aim off it while the missiles are there.
		monster.targetPossible = true;
		monster.MessageBox = root;
		// The drones start at its belly and swing out to both sides of the player.
		monster.otherOBJ = new GameObject[9];
		monster.otherOBJ[3] = Point(body, "BoomPos", new Vector3(0, -0.2f, 0)).gameObject;
		monster.otherOBJ[6] = Point(body, "BoomTargetL", new Vector3(-0.8f, -0.7f, -2)).gameObject;
		monster.otherOBJ[7] = Point(body, "BoomTargetR", new Vector3(0.8f, -0.7f, -2)).gameObject;
		monster.otherOBJ[8] = FlyBoom();

		boss.myCollinder = Obj("BossCollider", root);
		Add<BoxCollider>(boss.myCollinder).size = new Vector3(0.8f, 0.5f, 0.5f);
		Add<BossCollCtrl>(boss.myCollinder).boss = body;

		boss.missil = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject missile = Point(root, "Missile" + i, new Vector3(i == 0 ? -0.7f : 0.7f, -0.1f, -0.2f)).gameObject;
			missile.tag = "MONSTER";
			Add<BoxCollider>(missile).size = new Vector3(0.3f, 0.4f, 0.4f);
			MonsterCtrl missileCtrl = ScStage01.Body(missile, "ST3MISSILE");
			missileCtrl.MessageBox = missile;
			missileCtrl.bigExplosion = explosion;
			missileCtrl.otherOBJ = new GameObject[] { null, null, null, root };
			boss.missil[i] = missile;
		}

		// The head sweeps its gun across four muzzles 4 s into its Head clip, which plays from the start and again every 9 s;
		// its shots fly level with HeadBulletPosition toward the player's plane.
		GameObject headObj = Point(root, "Head", new Vector3(0, 0.3f, 0)).gameObject;
		Animation headClip = Add<Animation>(headObj);
		headClip.SetLength("Head", 9);
		headClip.AddEvent("Head", 4, "headShot");
		headClip.AddEvent("Head", 9, "Play", "Head");
		headClip.Play("Head");
		MonsterSt3BossHead head = Add<MonsterSt3BossHead>(headObj);
		head.bossCtrl = boss;
		head.spark = ScStage01.spark;
		head.bullet = ScStage01.Shot("St3HeadBullet", "ST3BOSSHEAD");
		head.bullet.GetComponent<MobBulletCtrl>().targetDir = new Vector3(0, 0, -5);
		head.firePos = new Transform[4];
		for (int i = 0; i < 4; i++) head.firePos[i] = Point(headObj, "HeadFirePos" + i, new Vector3(-0.15f + 0.1f * i, 0, 0));
		Point(headObj, "HeadBulletPosition", new Vector3(0, -1.55f, 0));

		// The eyes: their glow, the flicker before they fire, the marks on the floor and the beams; the mouth's laser and
		// the explosions it leaves along the floor; the booster that goes out when it dies.
		boss.eyeSprite = new tk2dSprite[] { Child<tk2dSprite>(root, "Eye0"), Child<tk2dSprite>(root, "Eye1") };
		boss.switchEye = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			boss.switchEye[i] = Child<MeshRenderer>(root, "EyeFlash" + i, false).gameObject;
			Add<StageSpiderFly>(boss.switchEye[i]);
		}
		boss.firePos = new Transform[] { Point(root, "EyePos0", new Vector3(-0.1f, 0.1f, -0.1f)),
			Point(root, "EyePos1", new Vector3(0.1f, 0.1f, -0.1f)),
			Point(root, "MousePos", new Vector3(0, -0.1f, -0.1f)) };
		boss.eyeRazorPos = new Transform[4];
		for (int i = 0; i < 4; i++) boss.eyeRazorPos[i] = Point(root, "EyeTarget" + i, Vector3.zero);
		boss.razorBomb = new Transform[5];
		for (int i = 0; i < 5; i++) boss.razorBomb[i] = Point(root, "RazorBomb" + i, new Vector3(-1.2f + 0.6f * i, -1.3f, -3));
		boss.bossAim = Prefab("St3BossAim");
		Add<Animation>(boss.bossAim);
		Add<EffectController>(boss.bossAim);
		boss.beamBullet = ScStage01.Shot("St3BossBeam", "ST3BOSSEYE");
		boss.eyerazor = ScStage01.Effect("St3EyeRazor");
		boss.mouserazor = ScStage01.Effect("St3MouseRazor");
		boss.bigExplosion = ScStage01.Effect("St3BigExplosion");
		boss.mouse = Obj("Mouse", root);
		Add<Animation>(boss.mouse);
		boss.mybooster = Obj("Booster", root);
		return root;
	}
}
