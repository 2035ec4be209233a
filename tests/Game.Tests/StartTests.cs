// Start-up and login (scSplash): the first start and a start with a saved user.
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	/// <summary>
	/// GameObject.Find returns null for a missing or inactive object, so this helper throws rather
	/// than returning null.
	/// </summary>
	static UILabel Label(string name) { return GameObject.Find(name).GetComponent<UILabel>(); }

	[Fact]
	public void FirstStartCreatesTheUserAndTheTapOpensTheLobbyOnlyAfterTheOpening()
	{
		Game.Start();
		Game.Wait(1);
		Assert.Equal(1, PlayerPrefs.GetInt("OK"));
		Assert.Equal(1, PlayerPrefs.GetInt("OK2"));
		Assert.Equal("Ver." + Constants.GameVersion, Label("VersionLabel").text);
		string id = Constants.user.KakaoUserId;
		Assert.StartsWith("myID", id);
		// The user record is stored in PlayerPrefs under the generated id plus "_user".
		Assert.True(PlayerPrefs.HasKey(id + "_user"));
		Assert.Equal(1000, SavedUser().Gold);	// day 1's attendance reward

		Game.Wait(5);
		// A tap at second six still leaves scSplash loaded, so the lobby must not open before the
		// opening ends.
		Game.Tap(640, 360);
		Assert.Equal("scSplash", Application.loadedLevelName);

		Game.Wait(5);
		Assert.Equal("Press Any Key", Label("LoadingLabel").text);
		// Once "Press Any Key" shows, the same tap loads scRanking_N.
		Game.Tap(640, 360);
		Assert.Equal("scRanking_N", Application.loadedLevelName);
	}

	[Fact]
	public void SecondStartReusesTheSavedUserWithoutTheFirstLaunchReset()
	{
		Game.Start();
		Game.Wait(1);
		long idx = Constants.user.Idx;
		// Tutorial1 is set before the second start, and it must still be 1 afterwards.
		PlayerPrefs.SetInt("Tutorial1", 1);
		PlayerPrefs.Save();

		Game.Start();
		Game.Wait(1);
		Assert.Equal(idx, Constants.user.Idx);
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial1"));
	}
}
