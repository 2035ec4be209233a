// The lobby (scRanking_N): the lobby screen, lives, options, more games / back key, the lobby tutorial.
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives the game from a fresh lobby entry through Game and reads the screen by object
/// name with Text and Shown; each ends its own case by asserting on state or saved prefs.
/// </summary>
public class LobbyTests : GameTest
{
	[Fact]
	public void LobbyScreenShowsTheUserAndTheTabsSwitchAnchors()
	{
		EnterLobby();
		Assert.Equal(Constants.user.Gold.ToString(), Text("Gold"));
		Assert.Equal(Constants.user.Ruby.ToString(), Text("Ruby"));
		// A new user's lives are full, so the life label reads MAX and the refill countdown stays
		// hidden.
		Assert.Equal("MAX", Text("Life"));
		Assert.False(Shown("LifeTime"));
		Assert.Equal("Lvl. " + Constants.selectedCharacter.CharLevel, Text("Level"));
		Assert.Equal(Constants.getHP().ToString(), Text("HP"));
		Assert.Equal("bg_laisi", Find("CharName").GetComponent<UISprite>().spriteName);	// Rosy, the new user's character
		// Game.Screen() dumps the screen as markup, so the Gold label must appear with its text
		// attribute holding the user's gold.
		Assert.Contains("Gold text=\"" + Constants.user.Gold + "\"", Game.Screen());

		// The tab buttons swap which anchor is visible: the character tab hides the ranking
		// anchor, and the ranking tab brings it back with the shop and stage anchors hidden.
		Game.Click("Btn_Char");
		Assert.False(Shown("Anchor_Rank"));
		Assert.True(Shown("Anchor_Pop_Group2"));
		Game.Click("Btn_Rank");
		Assert.True(Shown("Anchor_Rank"));
		Assert.False(Shown("Anchor_Shop") || Shown("Anchor_Stage"));
		// Any error logged while the lobby ran fails the test.
		Assert.Equal(0, Engine.errorCount);
	}

	[Fact]
	public void FullFriendshipGaugeTurnsIntoARuby()
	{
		StartServer();
		int ruby = 0;
		// The callback runs while the lobby is being entered; it fills the gauge to 100 and
		// records the ruby count before the conversion.
		EnterLobby(() => { Constants.user.FriendScore = 100; ruby = Constants.user.Ruby; });
		Assert.Equal(ruby + 1, Constants.user.Ruby);
		Assert.Equal(0, Constants.user.FriendScore);
		Assert.Equal((ruby + 1).ToString(), Text("Ruby"));
		Assert.Equal("0/100", Text("FriendShipScore"));
		Assert.True(Shown("MessagePopup"));

		// Entering again must not credit a second ruby, because the gauge was reset to 0.
		EnterLobby();
		Assert.Equal(ruby + 1, Constants.user.Ruby);
	}

	[Fact]
	public void OneLifeComesBackEvery360Seconds()
	{
		EnterLobby(() => Constants.user.Life = 3);
		Assert.Equal("3", Text("Life"));
		// The countdown starts just under 6:00 (360 s), so it reads 5:59 or 5:58 and starts with
		// "5:5".
		Assert.StartsWith("5:5", Text("LifeTime"));
		// This leaves 1.5 s on the clock, so the label reads 0:01 or 0:00 and no life has come
		// back yet.
		Game.Wait(GameUpdate.Instance.timelength - 1.5f);
		Assert.Equal(3, Constants.user.Life);
		Assert.StartsWith("0:0", Text("LifeTime"));
		Game.Wait(2);
		Assert.Equal(4, Constants.user.Life);
		Assert.Equal("4", Text("Life"));
		// The regained life is written to the saved user, not only kept in memory.
		Assert.Equal(4, SavedUser().Life);
		Game.Wait(1);
		// With 4 lives still below the maximum, the countdown restarts for the next life.
		Assert.StartsWith("5:5", Text("LifeTime"));
	}

	[Fact]
	public void OptionsAreSavedAndReadBackAtTheNextStart()
	{
		EnterLobby();
		Game.Click("Btn_Option");
		Assert.True(Shown("Option") && Shown("BlackOut"));
		// In this state a click on an On button turns its switch off, as the hidden Open markers
		// show.
		Game.Click("Btn_EffectOn");
		Game.Click("Btn_MusicOn");
		Game.Click("Btn_VibeOn");
		Assert.False(Shown("EffectOpen") || Shown("MusicOpen") || Shown("VibeOpen"));
		Game.Click("Btn_Save");
		Assert.False(Shown("Option") || Shown("BlackOut"));

		// The second entry reads the options back from storage, so these values prove they were
		// saved.
		EnterLobby();
		Assert.Equal(new[] { 6, 4, 2 }, new[] { Constants.Option.EffectOn_Off, Constants.Option.MusicOn_Off, Constants.Option.VibeOn_Off });
		// Music was switched off, so the background music source must not be playing.
		Assert.False(BGMController.Instance.GetComponent<AudioSource>().isPlaying);
		Game.Click("Btn_Option");
		Assert.False(Shown("EffectOpen") || Shown("MusicOpen") || Shown("VibeOpen"));
		// Reset switches all three back on and stores the music option at once.
		Game.Click("Btn_Reset");
		Assert.True(Shown("EffectOpen") && Shown("MusicOpen") && Shown("VibeOpen"));
		Assert.Equal(3, PlayerPrefs.GetInt("optionMusic"));
		// An off button turns its switch off, so the on button then turns it on again.
		foreach (string option in new[] { "Effect", "Music", "Vibe" })
		{
			Game.Click("Btn_" + option + "Off");
			Assert.False(Shown(option + "Open"));
			Game.Click("Btn_" + option + "On");
			Assert.True(Shown(option + "Open"));
		}
		Assert.Equal(new[] { 5, 3, 1 }, new[] { Constants.Option.EffectOn_Off, Constants.Option.MusicOn_Off, Constants.Option.VibeOn_Off });
		// The options button also closes the panel it opened.
		Game.Click("Btn_Option");
		Assert.False(Shown("Option"));
	}

	[Fact]
	public void LogOutClearsPlayerPrefsAndQuits()
	{
		EnterLobby();
		Game.Click("Btn_Option");
		Game.Click("Btn_LogOut");
		// Both log out and drop out only act once their confirmation popup is accepted.
		Game.Click("MessagePopup/Btn_OK");
		Assert.False(Game.Running);
		Assert.False(PlayerPrefs.HasKey("OK"));
	}

	[Fact]
	public void DropOutSendsUserDeleteThenClearsItsKeysAndQuits()
	{
		StartServer();
		EnterLobby();
		Game.Click("Btn_Option");
		Game.Click("Btn_DropOut");
		Game.Click("MessagePopup/Btn_OK");
		Assert.False(Game.Running);
		Assert.False(PlayerPrefs.HasKey("DELETE_USER_STATE") || PlayerPrefs.HasKey("DELETE_USER_KAKAO_ID") || PlayerPrefs.HasKey("OK"));
	}

	[Fact]
	public void DropOutWithTheServerStoppedFailsAndStays()
	{
		// No server is started here, so the delete request fails: the game keeps running and
		// records the pending delete with the user's id for a later retry.
		EnterLobby();
		Game.Click("Btn_Option");
		Game.Click("Btn_DropOut");
		Game.Click("MessagePopup/Btn_OK");
		Assert.True(Game.Running);
		Assert.False(PlayerPrefs.HasKey("OK"));
		Assert.Equal((int)Constants._USER_DELETE_STATES._SERVER_DELETE_SEND, PlayerPrefs.GetInt("DELETE_USER_STATE"));
		Assert.Equal(Constants.user.KakaoUserId, PlayerPrefs.GetString("DELETE_USER_KAKAO_ID"));
	}

	[Fact]
	public void PendingDropOutIsSentAgainAtTheNextStart()
	{
		StartServer();
		// These prefs are set before the start, so the start itself must find the pending delete
		// and send it.
		PlayerPrefs.SetInt("DELETE_USER_STATE", 3);
		PlayerPrefs.SetString("DELETE_USER_KAKAO_ID", "myID0000000001");
		PlayerPrefs.Save();
		Game.Start();
		Game.Wait(20);
		Assert.False(Game.Running);
		Assert.False(PlayerPrefs.HasKey("DELETE_USER_STATE") || PlayerPrefs.HasKey("DELETE_USER_KAKAO_ID"));
	}

	[Fact]
	public void MoreGamesReachesAliPayAndTheBackKeyIsAndroidOnly()
	{
		EnterLobby();
		// The payment layer reports its calls on standard error, so the stream is captured around
		// the clicks and restored even if a click throws.
		TextWriter stderr = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetError(log);
		try
		{
			Game.Click("Btn_MoreGame");
			// Escape is the back key; off Android it must not log an exit or stop the game.
			Game.Key(KeyCode.Escape);
		}
		finally { Console.SetError(stderr); }
		Assert.Contains("AliPay: more games", log.ToString());
		Assert.DoesNotContain("AliPay: exit game", log.ToString());
		Assert.True(Game.Running);
	}

	[Fact]
	public void FirstLobbyVisitShowsTheTutorialOverlayAndLaterVisitsDoNot()
	{
		EnterLobby();
		// The first visit shows the lobby tutorial overlay, and its own button closes it.
		Assert.True(Shown("Tutorial1"));
		Game.Click("Btn_Tutorial1");
		Assert.False(Shown("Tutorial1"));

		PlayerPrefs.Save();	// the app closes: the engine writes PlayerPrefs
		EnterLobby();
		Assert.False(Shown("Tutorial1"));
		Game.Click("Btn_ItemSkill");
		Game.Click("Btn_Help");	// the help button opens the overlay of the screen shown
		Assert.True(Shown("Tutorial5"));
	}
}
