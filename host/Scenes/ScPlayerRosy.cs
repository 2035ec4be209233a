// Scene builder of scPlayerRosy, the player scene loaded on top of a stage: the player (PlayerCtrl_Button on "Player_Anim"
// under "Player"), the aim and its rays, the camera, the pet, the HUD's buttons and bars, and the prefabs they fire.
// World: the player stands at z -5; bullets fly to AimPos, 3 in front of the aim, and meet the aim's box on the way,
// so its rays start clear of both; the rays reach the monsters at z 0 (see ScStage01).
// The other player scenes have the same shape: they differ in the character's prefabs (Build with the name and parts).
using System;
using UnityEngine;
using static SceneKit;

static class ScPlayerRosy
{
	public static void Build() { Build("Rosy", null); }

	// A player scene: Rosy's shape with the character's name; parts then sets the prefabs that are the character's own.
	internal static void Build(string name, Action<PlayerCtrl_Button, AimCtrlAutoTarget> parts)
	{
		GameObject loading = Obj("PlayerLoadingCtrl");
		LoadnigPlayer loader = Add<LoadnigPlayer>(loading);

		// The camera the aim reads the screen from; NotAutoTargetting turns a tap on a monster into the aim's target.
		GameObject cam = Obj("PlayerMainCamera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		Camera camera = Add<Camera>(cam);
		Add<CameraCtrl>(cam);
		Add<NotAutoTargetting>(cam).MyCamera = camera;

		GameObject hud = Obj("HUD");

		// The player: the body's script and animations, its muzzles, the target of the monsters' shots and the damage trigger.
		GameObject player = Obj("Player");
		GameObject anim = Obj("Player_Anim", player);
		anim.tag = "PLAYER";
		Add<SmoothMoves.BoneAnimation>(anim);
		Add<Animation>(anim);
		Add<AudioSource>(anim);
		PlayerCtrl_Button ctrl = Add<PlayerCtrl_Button>(anim);
		ctrl.tr = anim.transform;
		Transform[] muzzles = new Transform[6], flashes = new Transform[6];
		string[] sides = { "L", "R", "L45", "R45", "L60", "R60" };
		for (int i = 0; i < 6; i++)
		{
			float x = (i % 2 == 0 ? -1 : 1) * (0.05f + 0.05f * (i / 2));
			muzzles[i] = Point(anim, "FirePos_" + sides[i], new Vector3(x, 0.2f - 0.05f * (i / 2), 0));
			flashes[i] = Point(anim, "FlashPos_" + sides[i], new Vector3(x, 0.2f - 0.05f * (i / 2), -0.1f));
		}
		ctrl.firePos_L = muzzles[0]; ctrl.firePos_R = muzzles[1]; ctrl.firePos_L45 = muzzles[2];
		ctrl.firePos_R45 = muzzles[3]; ctrl.firePos_L60 = muzzles[4]; ctrl.firePos_R60 = muzzles[5];
		ctrl.flashPos_L = flashes[0]; ctrl.flashPos_R = flashes[1]; ctrl.flashPos_L45 = flashes[2];
		ctrl.flashPos_R45 = flashes[3]; ctrl.flashPos_L60 = flashes[4]; ctrl.flashPos_R60 = flashes[5];
		ctrl.MassSkillPos = Point(anim, "MassSkillPos", new Vector3(-1.5f, 1, 0));
		ctrl.MassSkillPos1 = Point(anim, "MassSkillPos1", new Vector3(0, 0.3f, 0));
		ctrl.RollingEffectPos = Point(anim, "RollingEffectPos", Vector3.zero);
		ctrl.playerBottomTr2 = Point(anim, "PlayerBottom2", new Vector3(0, -0.2f, 0));
		ctrl.noStemina = Child<UISprite>(anim, "NoStemina").gameObject;
		ctrl.shadow = Child<tk2dSprite>(player, "PlayerShadow");
		ctrl.shadow.transform.localPosition = new Vector3(0, -0.2f, 0);
		Point(player, "PlayerBody_0", Vector3.zero);
		GameObject damage = Obj("PlayerDamageColl", player);
		damage.tag = "PLAYER_COLLISION";
		BoxCollider damageBox = Add<BoxCollider>(damage);
		damageBox.size = new Vector3(1, 0.8f, 4);
		damageBox.isTrigger = true;
		PlayerColliderCtrl hit = Add<PlayerColliderCtrl>(damage);
		hit.playerBody = anim;
		hit.damageText = Number("PlayerDmgNum");

		ctrl.LeftLimit = Point(null, "LimitPosition_Left", new Vector3(-1.5f, -0.6f, -5));
		ctrl.RightLimit = Point(null, "LimitPosition_Right", new Vector3(1.5f, -0.6f, -5));

		// The aim: it follows the nearest monster; a bullet that meets its box makes it cast the rays into the monsters.
		GameObject aimObj = Obj("Aim");
		aimObj.tag = "AIM";
		Add<tk2dSprite>(aimObj);
		BoxCollider aimBox = Add<BoxCollider>(aimObj);
		aimBox.center = new Vector3(0, 0, 2);
		aimBox.size = new Vector3(3, 3, 1);
		AimCtrlAutoTarget aim = Add<AimCtrlAutoTarget>(aimObj);
		aim.aimPos = Point(aimObj, "AimPos", new Vector3(0, 0, 3));
		aim.rayPos = new Transform[4];
		for (int i = 0; i < 4; i++)
			aim.rayPos[i] = Point(aimObj, "RayPos" + i, new Vector3(i < 2 ? -0.05f : 0.05f, i % 2 == 0 ? -0.05f : 0.05f, 3));
		aim.aimCamera = cam;
		aim.playerController = ctrl;
		GameObject spark = Prefab("AimSpark");
		Add<tk2dSpriteAnimator>(spark);
		Add<AimSparkCtrl>(spark);
		aim.sparkPrefab = spark;
		aim.rynScarPrefab = Effect("RynScar");
		aim.effectActiveSkillHit = Effect("ActiveSkillHit");
		ctrl.aim = aimObj;
		ctrl.aimTr = aimObj.transform;

		// What the player fires: a bullet per weapon grade, muzzle flash and smoke, the fever shots and the active skill.
		GameObject bullet = Bullet(name + "Bullet", "BULLET");
		ctrl.bulletPrefab = new GameObject[] { bullet, bullet, bullet, bullet };
		ctrl.burningHitPrefab = bullet;
		ctrl.burningBulletPrefab = bullet;
		ctrl.activeSkillBulletPrefeb = Bullet(name + "SkillBullet", "ACTIVE_SKILL_BULLET");
		ctrl.activeSkillHitPrefeb = Effect(name + "SkillHit");
		GameObject flash = Prefab("MuzzleFlash");
		Add<tk2dSprite>(flash);
		Add<MuzzleFlashCtrl>(flash);
		ctrl.sparkPrefab = flash;
		ctrl.muzzleSmoke = new GameObject[] { Effect("MuzzleSmoke1"), Effect("MuzzleSmoke2"), Effect("MuzzleSmoke3"), Effect("MuzzleSmokeBurn") };
		ctrl.burningPrefab = Effect("BurningStart");
		ctrl.burningEffect = Effect("BurningTrail");
		ctrl.RollingEffectPrefab = Effect("RollingEffect");
		ctrl.effectBasic = BoneEffect("EffectBasic");
		ctrl.effectAdditive = BoneEffect("EffectAdditive");

		// The mass skills: six meteors that trail clouds and burst (MeteoCtrl1), or the ice wall, gone after 4.6 s (lazorCtrl).
		GameObject meteor = Prefab("Meteor");
		MeteoCtrl1 meteorCtrl = Add<MeteoCtrl1>(meteor);
		meteorCtrl.body = Obj("MeteorBody", meteor);
		Add<tk2dSprite>(meteorCtrl.body);
		meteorCtrl.explosion = Effect("MeteorExplosion");
		meteorCtrl.cloud = Effect("MeteorCloud");
		ctrl.MassSkillPrefab1 = meteor;
		ctrl.MassSkillPrefab2 = Effect("IceWall");
		Add<lazorCtrl>(ctrl.MassSkillPrefab2);
		if (parts != null) parts(ctrl, aim);

		// The pet, when the character has one: one prefab per pet icon number.
		GameObject pets = Obj("PetSystem");
		PetSystem petSystem = Add<PetSystem>(pets);
		petSystem.playerTr = player.transform;
		petSystem.petList = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			GameObject pet = Prefab("Pet" + (i + 1));
			pet.tag = "PET";
			Add<SmoothMoves.BoneAnimation>(pet);
			Add<Rigidbody>(pet).useGravity = false;
			BoxCollider petBox = Add<BoxCollider>(pet);
			petBox.size = new Vector3(0.2f, 0.4f, 4);
			petBox.isTrigger = true;
			petSystem.petList[i] = pet;
		}

		loader.pCtrl = ctrl;
		loader.playerOBJ = new GameObject[] { player, aimObj };

		hit.playerLifeCtrl = Hud(hud, ctrl, aim);

		// Children were made at the origin: the containers take their places now.
		player.transform.position = new Vector3(0, -0.6f, -5);
		aimObj.transform.position = new Vector3(0, 0, -2);
		hud.transform.position = new Vector3(200, 0, 0);
	}

	// The HUD: fire and move buttons, skills, the potion, the life and fever bars, pause and game over.
	internal static PlayerLifeController Hud(GameObject hud, PlayerCtrl_Button ctrl, AimCtrlAutoTarget aim)
	{
		GameObject fire = Button(hud, "FireBtn");
		Add<FireBtnCtrl>(fire);
		ctrl.fireBtn = fire;

		GameObject life = Obj("PlayerLifeBar", hud);
		life.tag = "PLAYERLIFEBAR";
		PlayerLifeController lifeCtrl = Add<PlayerLifeController>(life);
		lifeCtrl.hpBar = Child<UISlider>(life, "HpBar");
		lifeCtrl.bulletBar = Child<UISlider>(life, "BulletBar");
		Obj("HpPoint", life);
		lifeCtrl.buffItems = new GameObject[8];
		string[] totems = { "Speed", "Aim", "Power", "Rapid", "Shock", "Fire", "Mine", "Reverse" };
		for (int i = 0; i < 8; i++) lifeCtrl.buffItems[i] = Child<UISprite>(life, "Buff_" + totems[i]).gameObject;

		GameObject fever = Obj("Fever", hud);
		ctrl.feverProgress = Child<UISlider>(fever, "FeverProgress");
		ctrl.feverProgressFore = Child<UISprite>(ctrl.feverProgress.gameObject, "Foreground");
		ctrl.feverTimerTxt = Label(fever, "FeverTimer");

		// Pause: the pause button's menu, the exit question, the game over box with its countdown.
		GameObject pauseBtn = Button(hud, "PauseBtn");
		PauseController pause = Add<PauseController>(pauseBtn);
		Child<UISlicedSprite>(pauseBtn, "back1");
		// The help button: its overlay pauses the game, a click on the overlay goes on.
		InGameTutorial help = Add<InGameTutorial>(Button(hud, "Btn_Help"));
		help.pauseCon = pause;
		help.Toturial10 = Child<UISprite>(hud, "Toturial10", false);
		Add<BoxCollider>(help.Toturial10.gameObject);
		pause.spriteBlack = Child<UISprite>(hud, "SpriteBlack").gameObject;
		pause.Run = Control(hud, "Btn_Continue", ButtonController._ButtonType.InGameContinue, pause);
		pause.Exit = Control(hud, "Btn_Exit", ButtonController._ButtonType.InGameExit, pause);
		pause.MessageBox = Obj("ExitMessageBox", hud);
		Control(pause.MessageBox, "Btn_ExitCancel", ButtonController._ButtonType.InGameExitCancle, pause);
		Control(pause.MessageBox, "Btn_ExitCommit", ButtonController._ButtonType.InGameExitCommit, pause);
		// The shortage popup of the game over box (ShortPopupMar type 8): its OK goes to the payment and revives, its cancel closes it.
		ShortPopupMar shortage = Child<ShortPopupMar>(hud, "ShortPopup");
		shortage.pausecontroller = pause;
		shortage.CancelBtn = Button(shortage.gameObject, "CancelBtn");
		shortage.SureBtn = Button(shortage.gameObject, "SureBtn");
		foreach (string sprite in new[] { "SameneedTitle", "SameneedSp", "SameneedLabel" }) Set(shortage, sprite, Child<UISprite>(shortage.gameObject, sprite));
		pause.Shortpanel = shortage.gameObject;
		pause.GameOverMessageBox = Obj("GameOverMessageBox", hud);
		Control(pause.GameOverMessageBox, "Btn_GameOverContinue", ButtonController._ButtonType.InGameGameOverContinue, pause).GetComponent<ButtonController>().Shortpanel = pause.Shortpanel;
		Control(pause.GameOverMessageBox, "Btn_GameOverExit", ButtonController._ButtonType.InGameGameOverExit, pause);
		pause.TimeCountLable = Label(pause.GameOverMessageBox, "TimeCount");
		pause.TimeCountLable.gameObject.SetActive(false);
		Countdown countdown = Add<Countdown>(pause.TimeCountLable.gameObject);
		countdown.pauseController = pause;
		countdown.shortpanel = pause.Shortpanel;
		pause.TimeSecond = Label(hud, "TimeSecond");
		pause.TimeSecond.gameObject.SetActive(false);

		GameObject move = Obj("MoveBtn", hud);
		foreach (string side in new[] { "LEFT", "RIGHT" })
		{
			MoveButtonCtrl btn = Add<MoveButtonCtrl>(Button(move, side == "LEFT" ? "Btn_Left" : "Btn_Right"));
			btn.buttonType = side;
			btn.aimCtrl = aim;
			btn.playerLifeCtrl = lifeCtrl;
		}
		ctrl.moveBtn = move;

		ActiveSkillController skill = Add<ActiveSkillController>(Button(hud, "SkillBtn"));
		skill.skillCoolTimer = Child<UISlider>(skill.gameObject, "CoolTime");
		SkillButtonCtrl mass = Add<SkillButtonCtrl>(Button(hud, "MassSkillBtn"));
		mass.iconSprite = mass.GetComponent<UISprite>();
		mass.skillCoolTimer = Child<UISlider>(mass.gameObject, "CoolTime");
		ItemButtonCtrl potion = Add<ItemButtonCtrl>(Button(hud, "ItemBtn"));
		potion.iconSprite = potion.GetComponent<UISprite>();
		potion.label = Label(potion.gameObject, "Count");
		potion.label2 = Label(potion.gameObject, "Name");

		return lifeCtrl;
	}

	// A button: its sprite, and the box NGUI's touches and the scripts that switch it off need.
	internal static GameObject Button(GameObject parent, string name)
	{
		GameObject go = Child<UISprite>(parent, name).gameObject;
		Add<BoxCollider>(go);
		return go;
	}

	internal static GameObject Control(GameObject parent, string name, ButtonController._ButtonType type, PauseController pause)
	{
		GameObject go = Button(parent, name);
		ButtonController b = Add<ButtonController>(go);
		b.buttonType = type;
		b.pauseController = pause;
		return go;
	}

	// A shot pushed toward AimPos; small, so it meets the aim's box only on its last stretch.
	internal static GameObject Bullet(string name, string tag)
	{
		GameObject go = Prefab(name);
		go.tag = tag;
		Add<tk2dSprite>(go);
		Add<Rigidbody>(go).useGravity = false;
		Add<BoxCollider>(go).size = new Vector3(0.05f, 0.05f, 0.05f);
		Add<BulletController>(go);
		return go;
	}

	internal static GameObject Effect(string name)
	{
		GameObject go = Prefab(name);
		Add<tk2dSprite>(go);
		return go;
	}

	// The pooled bone-animated effects PlayerCtrl_Button.playEffect plays.
	internal static GameObject BoneEffect(string name)
	{
		GameObject go = Prefab(name);
		Add<Animation>(go);
		EffectController effect = Add<EffectController>(go);
		effect.ba = Add<SmoothMoves.BoneAnimation>(go);
		return go;
	}

	internal static GameObject Number(string name)
	{
		GameObject go = Prefab(name);
		Add<Rigidbody>(go);
		Add<DmgNumCtrl>(go).text = Add<tk2dTextMesh>(go);
		return go;
	}
}
