// Friends, invites and hearts, the inbox and the attendance popup in the lobby (scRanking_N), against the server stand-in.
using System;
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

public class FriendTests : GameTest
{
	/// <summary>
	/// The friend, stranger and message lists are statics on Constants, so they are emptied here to
	/// keep one test's rows from reaching the next.
	/// </summary>
	public override void Dispose()
	{
		Constants.friendRankList.Clear();
		Constants.StrangerRankList.Clear();
		Constants.messageList.Clear();
		base.Dispose();
	}

	[Fact]
	public void InviteListPagesTheStrangersAndAnInvitedOneJoinsTheRankingForAHeart()
	{
		StartServer();
		EnterLobby();
		Game.Click("Btn_Invite");
		// Twelve strangers at five a page give three pages (5 + 5 + 2): rows 9001 to 9005 are on
		// page one and 9006 is not.
		Assert.Equal(12, Constants.StrangerRankList.Count);
		Assert.Equal("12", Text("InviteFriendsCount"));
		Assert.Equal("/3", Text("InviteTotalPage"));
		Assert.Equal("player...", Text("InviteList/9001/InviteMsg"));
		Assert.NotNull(Find("InviteList/9005"));
		Assert.Null(Find("InviteList/9006"));
		// Two Next clicks reach page 3, which holds the last two strangers; Prev returns to page
		// 2, where 9006 is listed.
		Game.Click("Btn_InviteNext");
		Game.Click("Btn_InviteNext");
		Assert.Equal("3", Text("InviteCurrentPage"));
		Assert.Equal(2, Find("InviteList").GetComponentsInChildren<InviteSendMsg>().Length);
		Game.Click("Btn_InvitePrev");
		Assert.Equal("2", Text("InviteCurrentPage"));

		Game.Click("InviteList/9006/InviteBtn");
		Assert.Equal("Invite player06?", Text("MessageLabel"));
		int ruby = Constants.user.Ruby;
		// Setting the friendship score just before the OK lets this invite fill the gauge, which
		// yields the ruby message here and the saved score and ruby checked further on.
		Constants.user.FriendScore = 93;
		Game.Click("Btn_OK");
		Assert.Equal("Friendship gauge full: you got 1 ruby!", Text("MessageLabel"));
		Assert.Equal(1, Constants.user.InviteCount);
		Assert.Equal(string.Format(WildShotConstController.getText(14083), 1), Text("InviteCount"));
		Assert.Equal("11", Text("InviteFriendsCount"));
		Assert.DoesNotContain(Constants.StrangerRankList, t => t.Idx == 9006);
		// The invited stranger moves from the stranger list into the friend ranking, and the
		// invite counter drops from 12 to 11.
		Assert.Equal(9006, Constants.friendRankList.Single().Idx);
		Assert.Equal("950", Text("RankList/9006/score"));

		Game.Click("Btn_InviteClose");
		Game.Click("RankList/9006/InviteBtn");
		Assert.Equal("Send a life to player06?", Text("MessageLabel"));
		Game.Click("Btn_OK");
		// After a life is sent the heart shows its off sprite and its collider is disabled, so it
		// cannot be clicked twice.
		Assert.Equal("ico_badge_off", Find("RankList/9006/InviteBtn/FontIma").GetComponent<UISprite>().spriteName);
		Assert.False(Find("RankList/9006/InviteBtn").collider.enabled);
		Assert.Equal("You sent a life to player06.", Text("MessageLabel"));
		Game.Click("Btn_OK");
		// The saved user is read back from PlayerPrefs, so the gauge and ruby are checked as
		// persisted and not only in memory.
		User kept = SavedUser();
		Assert.Equal(8, kept.FriendScore);
		Assert.Equal(ruby + 1, kept.Ruby);
		// the next invite rebuilds the rows from friendRankList: the sent heart stays off
		Game.Click("Btn_Invite");
		Game.Click("InviteList/9001/InviteBtn");
		Game.Click("Btn_OK");
		Assert.False(Find("RankList/9006/InviteBtn").collider.enabled);
		Assert.Equal(0, Engine.errorCount);
	}

	[Fact]
	public void InboxCreditsOneMessageThenTheRestAndKeepsThem()
	{
		StartServer();
		EnterLobby();
		// A JSON round trip makes a separate copy, so later changes to Constants.user leave these
		// starting values intact.
		User before = JsonMapper.ToObject<User>(JsonMapper.ToJson(Constants.user));
		Game.Click("Btn_Message");
		Assert.Equal(8, Constants.messageList.Count);
		Assert.Equal("金币x1000", Text("MessageList/1/ItemName"));

		// Receiving one message credits its 1000 gold, updates the gold label and removes both its
		// row and its list entry (8 to 7).
		Game.Click("MessageList/1/Btn_Receive");
		Assert.Equal(before.Gold + 1000, Constants.user.Gold);
		Assert.Equal((before.Gold + 1000).ToString(), Text("Gold"));
		Assert.Null(Find("MessageList/1"));
		Assert.Equal(7, Constants.messageList.Count);
		Game.Click("MessageList/3/Btn_Receive");
		Assert.Equal(before.Ruby + 10, Constants.user.Ruby);
		Game.Click("MessageList/6/Btn_Receive");
		Assert.Equal(before.ItemBasicCoupon + 2, Constants.user.ItemBasicCoupon);
		Assert.Null(Find("MessageList/6"));

		// Receive all credits the rest: with 1000 gold from message 1, the others add 500 for the
		// +1500 total; ruby likewise is 10 from message 3 plus 5 from the rest.
		Game.Click("Btn_ReceiveAll");
		Assert.Empty(Constants.messageList);
		Assert.Null(Find("MessageList/2"));
		User kept = SavedUser();
		Assert.Equal(before.Gold + 1500, kept.Gold);
		Assert.Equal(before.Ruby + 15, kept.Ruby);
		Assert.Equal(before.ItemExpertCoupon + 1, kept.ItemExpertCoupon);
		Assert.Equal(before.ItemBasicCoupon + 2, kept.ItemBasicCoupon);
		Assert.Equal(before.PetExpertCoupon + 1, kept.PetExpertCoupon);
		Assert.Equal(before.PetBasicCoupon + 2, kept.PetBasicCoupon);
		Assert.Equal(0, Engine.errorCount);
	}

	[Fact]
	public void InboxRowStaysWhenTheServerIsStopped()
	{
		StartServer();
		EnterLobby();
		int gold = Constants.user.Gold;
		Game.Click("Btn_Message");
		// With the server stopped before the click, nothing is credited and the row and all eight
		// messages remain.
		GameServer.Program.Stop();
		Game.Click("MessageList/1/Btn_Receive");
		Assert.Equal(gold, Constants.user.Gold);
		Assert.NotNull(Find("MessageList/1"));
		Assert.Equal(8, Constants.messageList.Count);
	}

	[Fact]
	public void AttendanceStampsTheDayOfTheLoginCountAndRemembersIt()
	{
		// A login streak of 3 should stamp days 1 to 3 of the attendance sheet and leave day 4
		// blank.
		EnterLobby(() => Constants.user.ContinuityLogin = 3);
		Game.Wait(3);
		// The stamp is remembered as today's day of the month under the user's id plus "Attan1".
		Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt(Constants.user.KakaoUserId + "Attan1"));
		Assert.Equal(DateTime.Now.Month.ToString(), Text("ApperMonth"));
		// The sheet lays out 30 date labels however long the month is.
		Assert.Equal(30, Find("ApperList").GetComponentsInChildren<UILabel>().Count(t => t.name == "Date"));
		Assert.NotNull(Find("ApperList/1/Check"));
		Assert.NotNull(Find("ApperList/3/Check"));
		Assert.Null(Find("ApperList/4/Check"));
		Assert.True(Find("Btn_ApperOK").collider.enabled);
		Game.Click("Btn_ApperOK");
		Assert.Null(Find("ApperPopUp"));
		Assert.Equal(0, Engine.errorCount);
	}
}
