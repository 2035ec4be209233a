// The player in a run of stage 1 (scStage01 with the player scene of the chosen character): walking and rolling, firing
// with its reloads and the fever, the skills and the potion, the pet, pause / continue / quit and the game over's revive
// and exit, and the in-stage tutorial of the first run.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static StageOneTests;
using CharacterType = WildShotConstController._CharacterType;

public class PlayerTests : GameTest
{
	// A run of a stage-1 level with a character the user owns and has selected, at level 8 (its magazine is worked out anew).
	static void Run(int seed, string level, CharacterType type)
	{
		ToLobby(seed, () =>
		{
			UserLocalStorage.BuyCharacter((int)type - 1);
			Constants.selectedCharacterType = type;
		});
		Constants.selectedCharacter.CharLevel = 8;
		Play(level);
	}

	// A run of Lev05 of stage 1 with pre-stage buff buttons clicked (Item37 burning time, Item39 stamina).
	static void RunWithBuffs(int seed, params string[] buffs)
	{
		ToLobby(seed, () => { Constants.user.LevNum = 4; Constants.user.Gold = 10000; });
		Game.Click("Btn_NormalMode");
		Game.Click("Lev05");
		foreach (string buff in buffs) Game.Click(buff);
		Game.Click("Btn_Start");
		Assert.True(WaitFor(() => GameObject.Find("Player_Anim") != null, 10));
		Game.Wait(0.5f);
	}

	static PlayerCtrl_Button Player() { return Get<PlayerCtrl_Button>("Player_Anim"); }
	static AimCtrlAutoTarget Aim() { return GameObject.FindGameObjectWithTag("AIM").GetComponent<AimCtrlAutoTarget>(); }

	[Theory]
	[InlineData(CharacterType.CHARACTER_TYPE_ROSY, "RosyBullet(Clone)")]
	[InlineData(CharacterType.CHARACTER_TYPE_RYN, "RynSwordScar(Clone)")]
	[InlineData(CharacterType.CHARACTER_TYPE_RINA, "RinaBullet(Clone)")]
	[InlineData(CharacterType.CHARACTER_TYPE_MAX, "MaxBullet(Clone)")]
	public void EachCharacterWalksRollsAndFires(CharacterType type, string shot)
	{
		Run(1, "Lev01", type);
		PlayerCtrl_Button player = Player();
		Transform body = player.transform;
		float speed = 1 + Constants.getMoveSpeed();

		// Holding a move button walks that way at the character's speed; letting go stops.
		float x = body.position.x;
		Game.Press("Btn_Right", true);
		Game.Wait(0.5f);
		Assert.True(player.walking);
		Assert.Equal("run", player.playerCtrl.anim.clipName);
		Assert.InRange(body.position.x - x, speed * 0.4f, speed * 0.6f);
		Game.Press("Btn_Right", false);
		x = body.position.x;
		Game.Wait(0.3f);
		Assert.Equal(x, body.position.x, 3);
		Assert.False(player.walking);

		// A double tap rolls: a dash that costs stamina (shown on the bar) and fills the fever gauge.
		float stamina = player.stamina;
		int fever = player.feverCount;
		Game.Press("Btn_Left", true);
		Game.Press("Btn_Left", false);
		Game.Press("Btn_Left", true);
		Game.Frames(1);
		Assert.True(player.onRolling);
		Assert.Equal("rolling", player.playerCtrl.anim.clipName);
		Assert.Equal(stamina - WildShotConstController.constValueArray[(int)WildShotConstController._ConstValueType.CONST_VALUE_TYPE_STAMINA_FOR_ROLLING], player.stamina);
		Assert.Equal(player.stamina / player.totalBulletAmount, Get<UISlider>("PlayerLifeBar/BulletBar").sliderValue, 3);
		Game.Press("Btn_Left", false);
		Assert.True(WaitFor(() => !player.onRolling, 1));
		Assert.True(player.feverCount >= fever + 5);

		// Monsters come: the aim takes one and fires on its own; the character's shots hit and kill.
		Assert.True(WaitFor(() => Named(shot).Length > 0, 5));
		Assert.True(WaitFor(() => Named("DmgNum(Clone)").Length > 0, 2));
		Assert.True(WaitFor(() => Get<GameManager01>("GameManager").huntingMonster > 0, 5));
		if (type == CharacterType.CHARACTER_TYPE_RYN) Assert.True(WaitFor(() => Named("RynScar(Clone)").Length > 0, 2));
		Assert.Equal(0, Engine.errorCount);
	}

	// Shots fired in the given seconds: the new copies of the character's bullet prefab.
	static int Shots(string shot, float seconds)
	{
		HashSet<GameObject> seen = new HashSet<GameObject>();
		for (int i = 0; i < seconds * 30; i++)
		{
			foreach (GameObject go in Named(shot)) seen.Add(go);
			Game.Frames(1);
		}
		return seen.Count;
	}

	[Fact]
	public void FiringEmptiesTheMagazineAndReloadsAndAFullFeverGaugeBurnsForItsTime()
	{
		// Lev05 (its boss keeps the run long enough), with five stamina buffs from the pre-stage screen: many rolls.
		RunWithBuffs(2, "Item39", "Item39", "Item39", "Item39", "Item39");
		PlayerCtrl_Button player = Player();
		AimCtrlAutoTarget aim = Aim();
		UISlider gauge = Get<UISlider>("Fever/FeverProgress");
		Assert.Equal(Constants.getMagazine(), (int)player.stamina);

		// Each roll fills the gauge by 5 (and the time by 1 a second), until the stamina is spent.
		int rolls = 0;
		string side = "Btn_Left";
		while (player.stamina > 10)
		{
			int fever = player.feverCount;
			Game.Press(side, true);
			Game.Press(side, false);
			Game.Press(side, true);
			Assert.True(WaitFor(() => !player.onRolling, 1));
			Game.Press(side, false);
			Assert.InRange(player.feverCount, fever + 5, fever + 6);
			side = side == "Btn_Left" ? "Btn_Right" : "Btn_Left";
			rolls++;
		}
		Assert.Equal(6, rolls);
		float left = player.stamina;
		Game.Press(side, true);
		Game.Press(side, false);
		Game.Press(side, true);
		Game.Frames(1);
		Assert.False(player.onRolling);
		Assert.Equal(left, player.stamina);
		Game.Press(side, false);
		Assert.Equal(player.feverCount / 100f, gauge.sliderValue, 3);

		// Time fills it by 1 a second.
		int before = player.feverCount;
		Game.Wait(2);
		Assert.InRange(player.feverCount - before, 2, 3);

		// The aim fires at the monsters in bursts; after the third burst the magazine is reloaded.
		Assert.True(WaitFor(() => aim.isFire && player.onFire, 5));
		Assert.True(WaitFor(() => player.isReloading, 5));
		Assert.Equal(2, aim.patternStep);
		Assert.True(WaitFor(() => !player.isReloading, 2));
		Assert.Equal(0, aim.patternStep);
		Assert.True(WaitFor(() => player.playerCtrl.anim.clipName.StartsWith("shot"), 2));

		// Full: the burning mode for the character's burning time (10 s), with faster shots.
		Assert.True(WaitFor(() => player.feverCount >= 90 && aim.isFire, 60));
		int normal = Shots("RosyBullet(Clone)", 5);
		Assert.True(WaitFor(() => Constants.feverFlag, 15));
		Assert.Equal(1f, gauge.sliderValue);
		Assert.True(aim.burningOn);
		Assert.NotEmpty(Named("BurningStart(Clone)"));
		Game.Wait(1.1f);
		Assert.Equal("9", player.feverTimerTxt.text);
		Assert.Equal(0.9f, gauge.sliderValue, 3);
		Assert.True(WaitFor(() => player.playerCtrl.anim.clipName.StartsWith("burn"), 1));
		Assert.Equal(1.3f, aim.transform.localScale.x, 2);
		Assert.NotEmpty(Named("BurningTrail(Clone)"));
		int burning = Shots("RosyBullet(Clone)", 5);
		Assert.True(burning > normal, burning + " shots in fever, " + normal + " before");
		Assert.True(WaitFor(() => !Constants.feverFlag, 5));
		Assert.InRange(player.feverCount, 0, 1);
		Assert.False(aim.burningOn);
		Assert.Equal("", player.feverTimerTxt.text);
		Assert.Equal(0, Engine.errorCount);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void TheSkillsHitTheMonstersOnScreenAndThePotionRestoresHp(int massSkill)
	{
		// The burning-time buff (buff[0]) gives one potion; at full HP it is kept.
		Constants.SELECTED_MASS_SKILL = massSkill;
		RunWithBuffs(3, "Item37");
		PlayerCtrl_Button player = Player();
		AimCtrlAutoTarget aim = Aim();
		Assert.Equal("1", Get<UILabel>("ItemBtn/Count").text);
		Game.Click("ItemBtn");
		Assert.Equal("1", Get<UILabel>("ItemBtn/Count").text);

		// The active skill: a skill shot at the monster under the aim, its damage in red; then 30 s of cool-down.
		Assert.True(WaitFor(() => aim.isFire && GameObject.FindGameObjectsWithTag("MONSTER").Any(m => Mathf.Abs(m.transform.position.x - aim.transform.position.x) < 0.01f
			&& Mathf.Abs(m.transform.position.y - aim.transform.position.y) < 0.01f), 10));
		float used = Time.time;
		Game.Click("SkillBtn");
		Assert.True(player.isActiveSkillPlay);
		Assert.StartsWith("skill", player.playerCtrl.anim.clipName);
		Assert.NotEmpty(Named("RosySkillBullet(Clone)"));
		Assert.True(WaitFor(() => Named("DmgNum(Clone)").Any(d => d.GetComponent<DmgNumCtrl>().text.color.Equals(new Color(1, 0, 0, 1))), 2));
		Assert.NotEmpty(Named("RosySkillHit(Clone)"));
		UISlider cool = Get<UISlider>("SkillBtn/CoolTime");
		Assert.InRange(cool.sliderValue, 0.95f, 1f);
		Assert.True(WaitFor(() => !player.isActiveSkillPlay, 1));
		Game.Click("SkillBtn");
		Assert.False(player.isActiveSkillPlay);
		Game.Wait(15);
		Assert.InRange(cool.sliderValue, 0.45f, 0.55f);

		// Hit, the potion restores 30 HP; the empty potion greys out.
		Assert.True(WaitFor(() => player.hp < player.totalHp, 40));
		int hurt = player.hp;
		Game.Click("ItemBtn");
		Assert.Equal(Math.Min(hurt + 30, player.totalHp), player.hp);
		Assert.Equal("0", Get<UILabel>("ItemBtn/Count").text);
		Assert.Equal(0.3f, Get<UISprite>("ItemBtn").color.r, 3);

		// The mass skill's button hides itself as it starts and no script shows it again (so its cool-down never runs
		// either); its click, as NGUI would send it, throws the mass skill.
		GameObject mass = Engine.LiveObjects().Single(o => o.name == "MassSkillBtn");
		Assert.False(mass.activeSelf);
		if (massSkill == 1)
		{
			// Six meteors; their fall hits every monster on screen for 100.
			Assert.True(WaitFor(() => GameObject.FindGameObjectsWithTag("MONSTER").Length > 0, 10));
			MonsterCtrl[] onScreen = GameObject.FindGameObjectsWithTag("MONSTER").Select(m => m.GetComponentInChildren<MonsterCtrl>()).ToArray();
			int[] hp = onScreen.Select(m => m.hp).ToArray();
			Engine.SendToObject(mass, "OnClick");
			Game.Wait(0.3f);
			Assert.NotEmpty(Named("Meteor(Clone)"));
			Assert.True(WaitFor(() => Named("DmgNum(Clone)").Any(d => d.GetComponent<DmgNumCtrl>().text.text == "100"), 2));
			for (int i = 0; i < onScreen.Length; i++) Assert.True(onScreen[i].hp <= hp[i] - 100 || onScreen[i].isDie);
		}
		else
		{
			// The ice wall sweeps away the monsters' shots, four times in 3 s, and goes.
			Assert.NotEmpty(GameObject.FindGameObjectsWithTag("MOB_BULLET_PARENT"));
			Engine.SendToObject(mass, "OnClick");
			Assert.NotEmpty(Named("IceWall(Clone)"));
			Game.Frames(1);
			Assert.Empty(GameObject.FindGameObjectsWithTag("MOB_BULLET_PARENT"));
			Assert.True(WaitFor(() => Named("IceWall(Clone)").Length == 0, 5));

			// 30 s after its use the active skill works again.
			Game.Wait(used + 30.1f - Time.time);
			Game.Click("SkillBtn");
			Assert.True(player.isActiveSkillPlay);
		}
		Assert.Equal(0, Engine.errorCount);
	}

	[Fact]
	public void ThePetFollowsThePlayerAndPlaysItsClips()
	{
		// Without a pet the pet system switches itself off.
		Run(4, "Lev01", CharacterType.CHARACTER_TYPE_ROSY);
		Assert.Null(GameObject.Find("PetSystem"));

		// A pet (ConstItem 390, icon 1) equipped in the inventory comes along in the run.
		ToLobby(4);
		UserLocalStorage.ShopBuyItem(1, 390);
		Game.Click("Btn_ItemSkill");
		Game.Click("Anchor_Pop_Group3/Tab_Pet");
		Game.Click("Panel_Pet/PetGrid/2");
		Game.Click("Btn_PetSelect");
		Game.Click("Btn_Rank");
		Play("Lev01");
		GameObject pet = GameObject.Find("PetSystem/Pet1(Clone)");
		SmoothMoves.BoneAnimation clips = pet.GetComponent<SmoothMoves.BoneAnimation>();
		Transform player = Player().transform;
		Assert.Equal("Stand", clips.clipName);
		Assert.Equal(player.position.x, pet.transform.position.x, 1);

		// The player walks off to the right: the pet turns right and runs after until it is beside the player.
		Game.Press("Btn_Right", true);
		Game.Wait(0.8f);
		Game.Press("Btn_Right", false);
		Assert.True(player.position.x - pet.transform.position.x > 0.4f);
		Assert.True(WaitFor(() => clips.clipName == "Run" && pet.rigidbody.velocity.x > 0, 3));
		Assert.True(pet.transform.localScale.x < 0);
		Assert.True(WaitFor(() => Mathf.Abs(player.position.x - pet.transform.position.x) < 0.4f, 2));
		Assert.Equal(0, Engine.errorCount);
	}

	// The pause's countdown: 3, 2, 1 in real seconds while the stage stands still, then play goes on.
	static void CountsDownAndGoesOn()
	{
		UILabel count = Get<UILabel>("TimeSecond");
		Assert.Equal("3", count.text);
		float time = Time.time;
		Assert.True(WaitFor(() => count.text == "2", 1.1f));
		Assert.True(WaitFor(() => count.text == "1", 1.1f));
		Assert.Equal(time, Time.time);
		Assert.True(WaitFor(() => Time.timeScale == 1, 1.1f));
		Assert.False(Constants.isPause);
		Assert.Null(GameObject.Find("TimeSecond"));
		Assert.Null(GameObject.Find("Btn_Continue"));
		Assert.NotNull(GameObject.Find("Btn_Help"));
	}

	// No fire until the monsters' shots have killed the player.
	static void DieWithoutFiring(PlayerCtrl_Button player)
	{
		AimCtrlAutoTarget aim = Aim();
		Assert.True(WaitFor(() =>
		{
			if (aim.isFire) Game.Press("FireBtn", false);
			return player.hp < 1;
		}, 150));
		Assert.True(WaitFor(() => GameObject.Find("GameOverMessageBox") != null, 3));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void PauseStopsTheStageContinueCountsDownQuitLeavesAndTheGameOverContinueRevivesForTenRuby()
	{
		ToLobby(5, () => { Constants.user.LevNum = 4; Constants.user.Ruby = 20; });
		Play("Lev05");

		// Pause: the stage stands still behind the pause menu.
		Game.Click("PauseBtn");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Constants.isPause);
		Assert.NotNull(GameObject.Find("SpriteBlack"));
		Assert.NotNull(GameObject.Find("Btn_Exit"));
		Assert.Null(GameObject.Find("Btn_Help"));
		float time = Time.time;
		Game.Wait(1);
		Assert.Equal(time, Time.time);

		// Continue: 3-2-1, then on.
		Game.Click("Btn_Continue");
		CountsDownAndGoesOn();

		// Exit asks first; cancel goes on as continue does.
		Game.Click("PauseBtn");
		Game.Click("Btn_Exit");
		Assert.NotNull(GameObject.Find("ExitMessageBox"));
		Assert.Null(GameObject.Find("Btn_Continue"));
		Game.Click("Btn_ExitCancel");
		CountsDownAndGoesOn();
		Assert.Null(GameObject.Find("ExitMessageBox"));

		// Exit, confirmed: back to the lobby with the run's result.
		Game.Click("PauseBtn");
		Game.Click("Btn_Exit");
		Game.Click("Btn_ExitCommit");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(WaitFor(() => Application.loadedLevelName == "scRanking_N", 2));
		Assert.True(Constants.isGameResult);

		// Game over: move group 0 is fought, then the player stops firing and dies; with rubies the game over box asks.
		ToLobby(5, () => { Constants.user.LevNum = 4; Constants.user.Ruby = 20; });
		Play("Lev05");
		PlayerCtrl_Button player = Player();
		Assert.True(WaitFor(() => Get<MonsterSpwanExport>("GameManager").moveValue == 1, 60));
		DieWithoutFiring(player);
		UILabel count = Get<UILabel>("TimeCount");
		Assert.True(WaitFor(() => count.text == "2", 2));

		// Continue: 10 rubies revive the player with full HP, the monsters' shots in flight are gone, and the run goes on.
		GameObject[] shots = GameObject.FindGameObjectsWithTag("MOB_BULLET_PARENT");
		Game.Click("Btn_GameOverContinue");
		Assert.Equal(10, Constants.user.Ruby);
		Assert.Equal(10, SavedUser().Ruby);
		Assert.Equal(1, Constants.user.inResurrectionNumber);
		Assert.Equal(player.totalHp, player.hp);
		Assert.Equal(1f, Get<UISlider>("PlayerLifeBar/HpBar").sliderValue);
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(GameObject.Find("GameOverMessageBox"));
		Assert.All(shots, shot => Assert.True(shot == null));
		Game.Wait(1);
		Assert.True(player.hp > 0);

		// The second game over: 10 rubies are too few; the shortage popup (type 8) holds the countdown until it is closed.
		DieWithoutFiring(player);
		Game.Click("Btn_GameOverContinue");
		Assert.NotNull(GameObject.Find("ShortPopup"));
		Assert.Equal(8, ShortPopupMar.BuyShortype);
		Assert.Equal(10, Constants.user.Ruby);
		string held = count.text;
		Game.Wait(2);
		Assert.Equal(held, count.text);
		Game.Click("ShortPopup/CancelBtn");
		Assert.Null(GameObject.Find("ShortPopup"));

		// Exit: back to the lobby with the run's result.
		Game.Click("Btn_GameOverExit");
		Assert.True(WaitFor(() => Application.loadedLevelName == "scRanking_N", 2));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Constants.isGameResult);
		Assert.Equal(0, Engine.errorCount);
	}

	// The in-stage tutorial steps on screen now, the game paused under them.
	static void Shows(params int[] steps)
	{
		Assert.Equal(steps, Enumerable.Range(41, 6).Where(i => GameObject.Find("MyTutorial/tutorial" + i) != null));
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Constants.isPause);
	}

	[Fact]
	public void TheInStageTutorialShowsItsStepsAtTheirTriggersOnTheFirstRunOnly()
	{
		ToLobby(6, () =>
		{
			Constants.user.LevNum = 4;
			for (int i = 41; i <= 46; i++) PlayerPrefs.DeleteKey("Tutorial" + i);
		});
		Play("Lev05");
		PlayerCtrl_Button player = Player();

		// 41 as the stage starts: the move buttons. Left walks and, 2 s later, 42 asks for right; 4 s later 43 for the skill.
		Shows(41);
		Game.Press("Btn_Left", true);
		Assert.Equal(1f, Time.timeScale);
		Game.Wait(0.5f);
		Game.Press("Btn_Left", false);
		Assert.True(WaitFor(() => GameObject.Find("tutorial42") != null, 2));
		Shows(42);
		Game.Press("Btn_Right", true);
		Game.Press("Btn_Right", false);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(WaitFor(() => GameObject.Find("tutorial43") != null, 4.1f));
		Shows(43);

		// The skill button fires the skill; 2 s later 44 asks for the double tap, which rolls; 2 s later 45.
		Game.Click("SkillBtn");
		Assert.True(player.isActiveSkillPlay);
		Assert.True(WaitFor(() => GameObject.Find("tutorial44") != null, 2.1f));
		Shows(44);
		Game.Press("Btn_Left", true);
		Game.Press("Btn_Left", false);
		Game.Press("Btn_Left", true);
		Game.Press("Btn_Left", false);
		Assert.True(player.onRolling);
		Assert.True(WaitFor(() => GameObject.Find("tutorial45") != null, 2.1f));
		Shows(45);

		// A click on 45 closes it and the game goes on.
		Game.Click("tutorial45");
		Assert.Null(GameObject.Find("MyTutorial/tutorial45"));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Constants.isPause);

		// The first hit: 46, closed the same way.
		Assert.True(WaitFor(() => player.hp < player.totalHp, 60));
		Game.Frames(1);
		Shows(46);
		Game.Click("tutorial46");
		Assert.Null(GameObject.Find("MyTutorial/tutorial46"));
		Assert.Equal(1f, Time.timeScale);
		Assert.All(Enumerable.Range(41, 6), i => Assert.Equal(1, PlayerPrefs.GetInt("Tutorial" + i)));

		// The next run shows none of them: the stage starts at once and the first hit does not stop it.
		Game.Click("PauseBtn");
		Game.Click("Btn_Exit");
		Game.Click("Btn_ExitCommit");
		Assert.True(WaitFor(() => Application.loadedLevelName == "scRanking_N", 2));
		Game.Wait(1);
		Play("Lev05");
		player = Player();
		Assert.Equal(1f, Time.timeScale);
		Assert.True(WaitFor(() => player.hp < player.totalHp, 60));
		Game.Frames(1);
		Assert.Equal(1f, Time.timeScale);
		Assert.All(Enumerable.Range(41, 6), i => Assert.Null(GameObject.Find("MyTutorial/tutorial" + i)));
		Assert.Equal(0, Engine.errorCount);
	}

	public override void Dispose()
	{
		Constants.SELECTED_MASS_SKILL = 1;
		base.Dispose();
	}
}
