// Scene builder of scStage01: the GameManager with the spawn system, the scrolling map layers and scenery, the stage's
// labels and result sprites, and the prefabs pref_Enemy holds: one per monster AIType the stage-1 spawn files name
// (1 GUNNER, 2 INDIAN), then the boss (spwanBoss takes the last one). The player comes from the additive player scene.
// World: the camera shows x -1.78..1.78, y -1..1; monsters stand at z 0, the player at z -5 (see ScPlayerRosy).
using UnityEngine;
using static SceneKit;

static class ScStage01
{
	public static void Build()
	{
		GameManager01 game = Stage();

		// The buildings the boss knocks down when it comes.
		BuildingsCtrl buildings = Child<BuildingsCtrl>(game.landLow.transform.parent.gameObject, "Buildings");
		buildings.otherBG = game.landMount;
		buildings.dustsPoint = Obj("DustsPoint", buildings.gameObject);
		buildings.dustsPrefab = Prefab("Dusts");
		buildings.castile = new GameObject[0];

		// Spawn points: the spawn files name them 1-based; Point01 is where the boss lands.
		game.SpawnPoint_Enemy = SpawnPoints(new Vector3(0, 0.35f, 1), new Vector3(-0.3f, 0.3f, 0), new Vector3(0.3f, 0.3f, 0),
			new Vector3(-0.8f, 0.5f, 0), new Vector3(0.8f, 0.5f, 0), new Vector3(0, 0.6f, 0));
		game.pref_Enemy = new GameObject[] { Monster("MonsterGunner", "GUNNER"), Monster("MonsterIndian", "INDIAN"), Boss() };
		// The boss's row of ConstMonster (row 13; a BossMop would set this from its own row).
		game.myStageBossIdx = 12;
	}

	// The scene the horizontal stages share: the GameManager with the spawn system, the scrolling map layers and the rail,
	// the stage's labels and result sprites; the stage adds its monsters and spawn points. stage: the HP bar's MonsterCtrl
	// (1) or MonsterCtrlSt2 (2).
	internal static GameManager01 Stage(int stage = 1)
	{
		Drops();
		GameObject ui = Obj("UI Root");

		// The map: layers that GameManager01 scrolls; the low layer is two pieces that MapDelete and MapSwap recycle.
		GameObject map = Obj("Map");
		GameObject low = Obj("LandLow", map);
		MapLoop(low);
		GameObject[] layers = new GameObject[5];
		string[] names = { "LandMiddle", "LandTop", "LandMount", "LandCloud", "LandWave" };
		for (int i = 0; i < 5; i++) Add<tk2dSprite>(layers[i] = Obj(names[i], map));
		MapDelete delete = Child<MapDelete>(map, "MapDelete");
		delete.transform.localPosition = new Vector3(-4.5f, 0, 0);
		Trigger(delete.gameObject, new Vector3(0.5f, 10, 10));

		// The train's rail: GroundShake takes the player on board and shakes it; the boss section stops it.
		GroundShake rail = Child<GroundShake>(map, "Rail");
		rail.transform.localPosition = new Vector3(0, -1, 0);
		rail.time = 0.5f;
		rail.y = -0.98f;
		rail.reset = -1f;
		// Its RailShake clip, which stage 2 plays.
		Add<Animation>(rail.gameObject);
		Obj("GroundOBJ_1", map);

		Obj("Point_GoldLine").transform.position = new Vector3(0, 0.8f, -4);

		// The HUD of the stage: score and gold, the monster's HP bar, the result banner.
		GameObject hud = Obj("StageHUD", ui);
		HpBarCtrl hpBar = Child<HpBarCtrl>(hud, "MobHpBar");
		hpBar.stage = stage;
		hpBar.redBar = Child<UIFilledSprite>(hpBar.gameObject, "RedBar");
		hpBar.backBar = Child<UISprite>(hpBar.gameObject, "BackBar");
		hpBar.mopName = Label(hpBar.gameObject, "MobName");
		// The in-stage tutorial's overlays: the stage's bullet pool opens the first one as the stage starts.
		MyTutorial tutorial = Child<MyTutorial>(hud, "MyTutorial");
		for (int i = 41; i <= 46; i++) Set(tutorial, "tutorial" + i, Child<UISprite>(tutorial.gameObject, "tutorial" + i, false));
		// The roll's (45) and the first hit's (46) pause the run: a click on either hides it and goes on, as the help overlay does.
		foreach (UISprite overlay in new[] { tutorial.tutorial45, tutorial.tutorial46 })
		{
			Add<BoxCollider>(overlay.gameObject);
			UIEventListener.Get(overlay.gameObject).onClick += go => { go.SetActive(false); GameObject.Find("PauseBtn").GetComponent<PauseController>().gameTutorialStop(); };
		}

		GameObject gm = Obj("GameManager");
		GameManager01 game = Add<GameManager01>(gm);
		game.landLow = low;
		game.landMiddle = layers[0];
		game.landTop = layers[1];
		game.landMount = layers[2];
		game.landCloud = layers[3];
		game.landWave = layers[4];
		game.lowSpeed = 0.04f;
		game.middleSpeed = 0.03f;
		game.topSpeed = 0.02f;
		game.mountSpeed = 0.005f;
		game.deletePoint = delete;
		game.scoreLabel = GoldLabel(hud, "ScoreLabel");
		game.goldLabel = GoldLabel(hud, "GoldLabel");

		GameObject result = Obj("StageResult", hud);
		game.stageResultSprite = Child<UISprite>(result, "ResultGrade");
		game.stageResultBackSprite = Child<UISprite>(result, "ResultBack");
		game.stageResultLabelBackSprite = Child<UISprite>(result, "LabelBack1");
		game.stageResultLabelBackSprite2 = Child<UISprite>(result, "LabelBack2");
		game.stageResultLabelBackSprite3 = Child<UISprite>(result, "LabelBack3");
		game.BAR = Child<UISlicedSprite>(result, "Bar");
		game.BAR2 = Child<UISlicedSprite>(result, "Bar2");
		game.STAGE = Child<UISprite>(result, "Stage");
		game.TOTAL = Child<UISprite>(result, "Total");
		game.stageResultGold = Label(result, "ResultGold");
		game.stageResultScore = Label(result, "ResultScore");
		game.stageResultTotalGold = Label(result, "ResultTotalGold");
		game.stageResultTotalScore = Label(result, "ResultTotalScore");
		game.Gold = Label(result, "GoldTitle", "GOLD");
		game.Gold2 = Label(result, "TotalGoldTitle", "GOLD");
		game.Score = Label(result, "ScoreTitle", "SCORE");
		game.Score2 = Label(result, "TotalScoreTitle", "SCORE");

		// Clouds drift by every few seconds.
		GameObject cloud = Prefab("Cloud");
		Add<tk2dSprite>(cloud);
		Add<CloudCtrl>(cloud);
		game.pref_Cloud = cloud;
		game.SpawnPoint_Cloud = Point(map, "SpawnPoint_Cloud", new Vector3(3, 0.8f, -1));

		// The spawn system: the logs read from StreamingAssets, the tables, the pattern runner with its debug labels.
		Add<stageLogImport>(gm);
		MonsterSpwanExport export = Add<MonsterSpwanExport>(gm);
		SpawnTables(export);
		MonsterSpwanCtrl spawn = Add<MonsterSpwanCtrl>(gm);
		// The second move group comes 6 s after the first: on levels without a boss the 5 s result has ended the stage by then.
		spawn.changetime = 6;
		GameObject debug = Obj("SpawnDebug", ui, false);
		spawn.phatternV = Label(debug, "PatternV");
		spawn.phaseV = Label(debug, "PhaseV");

		// After the first move group: the boss section (ChangeLev.open 1) or the clear.
		GameObject change = Obj("GameManagerChangeCtrl");
		change.transform.position = new Vector3(0, 0, 20);
		Trigger(change, Vector3.one);
		GameMgrChangeCtrl changeCtrl = Add<GameMgrChangeCtrl>(change);
		changeCtrl.lowMain = low.transform;
		changeCtrl.gameMgr = game;
		changeCtrl.monsterspwanCtrl = spawn;
		changeCtrl.deleteObj = new GameObject[] { rail.gameObject };
		changeCtrl.activeObj = new GameObject[0];
		changeCtrl.movingObj = new GameObject[0];
		changeCtrl.deleteCollider = new GameObject[0];
		changeCtrl.activeCollinder = new MapObjectCtrl[0];
		changeCtrl.mapObjects = new System.Collections.Generic.List<GameObject>();

		// Children were made at the origin: the containers take their places now (the map behind, the UI aside).
		map.transform.position = new Vector3(0, 0, 9);
		ui.transform.position = new Vector3(100, 0, 0);

		// The pool of monster bullets (its Start opens the first in-stage tutorial).
		MonsterBulletController pool = Child<MonsterBulletController>(gm, "MonsterBulletController");
		pool.bullets = new GameObject[] { bullet, bullet };
		Add<Rigidbody>(pool.gameObject).isKinematic = true;
		return game;
	}

	// The spawn points Point01, Point02, ... at these places.
	internal static Transform[] SpawnPoints(params Vector3[] places)
	{
		GameObject spawns = Obj("SpawnPoints");
		Transform[] points = new Transform[places.Length];
		for (int i = 0; i < places.Length; i++)
		{
			points[i] = Obj("Point" + (i + 1).ToString("00"), spawns).transform;
			points[i].position = places[i];
		}
		return points;
	}

	internal static void Trigger(GameObject go, Vector3 size)
	{
		BoxCollider box = Add<BoxCollider>(go);
		box.size = size;
		box.isTrigger = true;
	}

	internal static UILabel GoldLabel(GameObject parent, string name)
	{
		UILabel label = Label(parent, name, "0");
		Add<Animation>(label.gameObject);
		Add<GoldLabelCtrl>(label.gameObject);
		return label;
	}

	// Two 4-unit pieces of the low layer; each one that reaches the delete point is put behind the other.
	internal static void MapLoop(GameObject low)
	{
		MapSwap[] pieces = new MapSwap[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject piece = Obj("Low", low);
			piece.tag = "Map";
			piece.transform.localPosition = new Vector3(4 * i, -0.8f, 0);
			Add<MeshRenderer>(piece);
			BoxCollider edge = Add<BoxCollider>(piece);
			edge.center = new Vector3(2, 0, 0);
			edge.size = new Vector3(0.1f, 1, 1);
			Add<MeshRenderer>(Obj("OBJ_Tree", piece));
			Add<MapObjectCtrl>(piece);
			pieces[i] = Add<MapSwap>(piece);
			pieces[i].myMain = low.transform;
			pieces[i].myEndPosition = Point(piece, "EndPosition", new Vector3(4, 0, 0));
		}
		pieces[0].targetObj = pieces[1].transform;
		pieces[1].targetObj = pieces[0].transform;
	}

	// The tables MonsterSpwanExport fills from the logs: 4 levels x 2 move groups x 5 phases x 5 patterns, as the
	// inspector sized them.
	internal static void SpawnTables(MonsterSpwanExport export)
	{
		export.level = new Level[4];
		export.plevel = new PLevel[4];
		export.tlevel = new TLevel[4];
		for (int l = 0; l < 4; l++)
		{
			export.level[l] = new Level();
			export.plevel[l] = new PLevel();
			export.tlevel[l] = new TLevel();
			for (int m = 0; m < 2; m++)
			{
				export.level[l].movecheck[m] = new Movecheck();
				export.plevel[l].movecheck[m] = new PMovecheck();
				export.tlevel[l].movecheck[m] = new TMovecheck();
				for (int p = 0; p < 5; p++)
				{
					export.level[l].movecheck[m].phase[p] = new Phase();
					export.plevel[l].movecheck[m].phase[p] = new PPhase();
					export.tlevel[l].movecheck[m].phase[p] = new TPhase();
					for (int q = 0; q < 5; q++) export.level[l].movecheck[m].phase[p].pattern[q] = new Pattern();
				}
			}
		}
	}

	// The drops and effects every monster of the stage shares.
	internal static GameObject coin, pocket, heart, ammo, dmgNum, spark, bullet;

	internal static void Drops()
	{
		coin = Pickup("Coin", "COIN");
		Add<CoinCtrl>(coin).coinSound = Sound("CoinSound");
		coin.GetComponent<CoinCtrl>().Text = Obj("Text", coin, false);
		coin.GetComponent<CoinCtrl>().textmesh = Add<tk2dTextMesh>(coin.GetComponent<CoinCtrl>().Text);
		pocket = Pickup("CoinPocket", "COIN");
		Add<CoinCtrl>(pocket).coinSound = coin.GetComponent<CoinCtrl>().coinSound;
		pocket.GetComponent<CoinCtrl>().Text = Obj("Text", pocket, false);
		pocket.GetComponent<CoinCtrl>().textmesh = Add<tk2dTextMesh>(pocket.GetComponent<CoinCtrl>().Text);
		heart = Pickup("Heart", "HEART");
		Add<HeartCtrl>(heart).gettingSound = Sound("HeartSound");
		Add<tk2dTextMesh>(heart);
		ammo = Pickup("ItemBullet", "STAMINA");
		Add<ItemBulletCtrl>(ammo).gettingSound = Sound("ItemSound");

		dmgNum = Prefab("DmgNum");
		Add<Rigidbody>(dmgNum);
		Add<DmgNumCtrl>(dmgNum).text = Add<tk2dTextMesh>(dmgNum);

		spark = Prefab("MobMuzzleFlash");
		Add<tk2dSprite>(spark);
		Add<MobMuzzlFlashCtrl>(spark);

		// The shot flies to the player's body (PlayerBody_0) and hits the player's damage trigger.
		bullet = Shot("MobBullet", "BULLET");
	}

	// A monster's shot that flies as MobBulletCtrl's mode says; its child is the trigger that hurts the player.
	internal static GameObject Shot(string name, string mode)
	{
		GameObject go = Prefab(name);
		go.tag = "MOB_BULLET_PARENT";
		Add<MobBulletCtrl>(go).mode = mode;
		GameObject shot = Obj("Bullet", go);
		shot.tag = "MOB_BULLET";
		Add<tk2dSprite>(shot);
		Add<BulletDmgCtrl>(shot);
		Trigger(shot, new Vector3(0.1f, 0.1f, 0.1f));
		return go;
	}

	internal static GameObject Pickup(string name, string tag)
	{
		GameObject go = Prefab(name);
		go.tag = tag;
		Add<tk2dSprite>(go);
		Add<Rigidbody>(go);
		Trigger(go, new Vector3(0.1f, 0.1f, 0.1f));
		return go;
	}

	internal static GameObject Sound(string name)
	{
		GameObject go = Prefab(name);
		Add<CoinSoundCtrl>(go);
		return go;
	}

	// A monster: the root carries the tag the aim looks for, its box for the shots' rays, the path animation and
	// MonsterAiCtrl; the body carries MonsterCtrl (which builds the Monster* wrapper of its type) and the sprites.
	// Without the path animations' events nothing would make it targetable, so it is targetable as it stands.
	internal static GameObject Monster(string name, string type, bool bone = false)
	{
		GameObject root = Prefab(name);
		root.tag = "MONSTER";
		Add<Animation>(root);
		BoxCollider box = Add<BoxCollider>(root);
		box.size = new Vector3(0.3f, 0.4f, 0.4f);
		MonsterAiCtrl ai = Add<MonsterAiCtrl>(root);
		ai.stage = 1;
		GameObject body = Obj("Monster", root);
		body.tag = "MONSTER_BODY";
		ai.myMonster = body;
		MonsterCtrl monster = Body(body, type, bone);
		monster.aiCtrl = ai;
		monster.targetPossible = true;
		return root;
	}

	// bone: drawn by SmoothMoves bones on a child (whose mesh takes the hit colour) instead of tk2d sprites.
	internal static MonsterCtrl Body(GameObject body, string type, bool bone = false)
	{
		if (!bone)
		{
			Add<tk2dAnimatedSprite>(body);
			Add<tk2dSpriteAnimator>(body);
		}
		MonsterCtrl monster = Add<MonsterCtrl>(body);
		if (bone) Add<MeshRenderer>((monster.boneAnime = Child<SmoothMoves.BoneAnimation>(body, "Bones")).gameObject);
		monster.MONSTER_TYPE = type;
		monster.bulletPrefab = bullet;
		monster.sparkPrefab = spark;
		monster.coinPrefab = coin;
		monster.coinPocketPrefab = pocket;
		monster.heartPrefab = heart;
		monster.itemBulletPrefab = ammo;
		monster.dmgNum = dmgNum;
		monster.firePos = Point(body, "FirePoint01", new Vector3(0, 0.1f, 0));
		monster.firePos2 = Point(body, "FirePoint02", new Vector3(0.05f, 0.1f, 0));
		monster.wagonWheel = new GameObject[0];
		monster.otherOBJ = new GameObject[0];
		return monster;
	}

	// The stage-1 boss: BossCtrl on the root (its animation, ten small cannons behind hatches, the big cannon, the
	// damage fires), the body's MonsterCtrl of type BOSS, and the BossCollider the aim's rays hit.
	internal static GameObject Boss()
	{
		GameObject root = Prefab("Boss");
		Add<Animation>(root);
		BossCtrl boss = Add<BossCtrl>(root);
		GameObject body = Obj("BossBody", root);
		body.tag = "MONSTER_BODY";
		Body(body, "BOSS");
		boss.bodySprite = body.GetComponent<tk2dAnimatedSprite>();

		GameObject collider = Obj("BossCollider", root);
		collider.tag = "MONSTER";
		Add<BoxCollider>(collider).size = new Vector3(2, 0.6f, 0.6f);
		Add<BossCollCtrl>(collider).boss = body;

		boss.hatchs = new GameObject[10];
		boss.fireposes = new Transform[10];
		for (int i = 0; i < 10; i++)
		{
			boss.hatchs[i] = Obj("Hatch" + i, root);
			boss.fireposes[i] = Obj("FirePos" + i, root).transform;
			boss.fireposes[i].localPosition = new Vector3(-0.9f + 0.2f * i, 0.1f, 0);
		}
		boss.fireposBig = Obj("FirePosBig", root).transform;
		boss.cannon_hatch = Obj("CannonHatch", root);
		boss.cannon_body = Obj("CannonBody", root);
		boss.demageFires = new tk2dAnimatedSprite[3];
		for (int i = 0; i < 3; i++)
		{
			boss.demageFires[i] = Child<tk2dAnimatedSprite>(root, "Fire" + i);
			Add<MeshRenderer>(boss.demageFires[i].gameObject);
		}

		// The small bombs fall in arcs onto the player's line (targetDir), the big shell lands where the lock-on aimed.
		GameObject small = Prefab("BossSmallBomb");
		small.tag = "MOB_BULLET";
		MobBulletCtrl smallCtrl = Add<MobBulletCtrl>(small);
		smallCtrl.mode = "BOSS_SMALL";
		smallCtrl.targetDir = new Vector3(0, -0.6f, -5);
		smallCtrl.explosionEffect = Effect("BossSmallExplosion");
		Add<BulletDmgCtrl>(small);
		Add<Rigidbody>(small);
		Trigger(small, new Vector3(0.1f, 0.1f, 0.1f));
		boss.smallBomb = small;
		GameObject big = Prefab("BossBigBomb");
		big.tag = "MOB_BULLET";
		Add<BulletDmgCtrl>(big).time = 0.5f;
		Trigger(big, new Vector3(0.5f, 0.5f, 1));
		big.GetComponent<BoxCollider>().enabled = false;
		boss.bigBomb = big;
		boss.sparkPrefab = spark;
		boss.sparkPrefabBig = spark;
		boss.exposionEffect = Effect("BossExplosion");
		GameObject lockOn = Prefab("LockOnAim");
		Add<Animation>(lockOn);
		Add<EffectController>(lockOn);
		boss.LockOnAim = lockOn;
		return root;
	}

	internal static GameObject Effect(string name)
	{
		GameObject go = Prefab(name);
		Add<tk2dAnimatedSprite>(go);
		return go;
	}
}
