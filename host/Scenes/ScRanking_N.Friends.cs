// Scene builder of scRanking_N, the Friends group: the invite window, the hearts on the ranking rows, the inbox and the attendance popup.
using UnityEngine;
using static SceneKit;

static partial class ScRanking_N
{
	static partial void Friends(GameObject root)
	{
		UIManager ui = root.transform.Find("UIManager").GetComponent<UIManager>();
		PopUpManger pop = root.transform.Find("PopUpManager").GetComponent<PopUpManger>();
		GameObject rankPanel = root.transform.Find("Anchor_Rank/RankPanel").gameObject;

		// The heart on each ranking row (the row's InviteBtn).
		GameObject rankRow = (GameObject)typeof(RankingCtrl).GetField("rankingRow", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
			.GetValue(root.transform.Find("RankingManager").GetComponent<RankingCtrl>());
		Add<LifeSendMsg>(rankRow.transform.Find("InviteBtn").gameObject);

		// The invite window: five rows of strangers a page, the page arrows and counts; a lobby button opens it.
		pop.InvitePopUpObj = Obj("InvitePopUp", pop.gameObject, false);
		InviteUI invite = Child<InviteUI>(pop.InvitePopUpObj, "InviteList");
		invite.Btn_Right = Button(pop.InvitePopUpObj, "Btn_InviteNext");
		invite.Btn_Left = Button(pop.InvitePopUpObj, "Btn_InvitePrev");
		invite.CurrentPageLabel = Label(pop.InvitePopUpObj, "InviteCurrentPage");
		invite.TotalPageLabel = Label(pop.InvitePopUpObj, "InviteTotalPage");
		invite.MyFriendsCount = Label(pop.InvitePopUpObj, "InviteFriendsCount");
		invite.inviteCount = Child<InviteEvent>(pop.InvitePopUpObj, "InviteCount");
		invite.inviteCount.TotalInviteCount = Add<UILabel>(invite.inviteCount.gameObject);
		GameObject inviteRow = Prefab("InviteRow");
		Child<UITexture>(inviteRow, "Profile");
		Label(inviteRow, "InviteMsg");
		GameObject inviteBtn = Button(inviteRow, "InviteBtn");
		Add<BoxCollider>(inviteBtn);
		InviteSendMsg send = Add<InviteSendMsg>(inviteBtn);
		send.CountLabel1 = invite.CurrentPageLabel;
		send.CountLabel2 = invite.TotalPageLabel;
		send.CountLabel3 = invite.MyFriendsCount;
		invite.InviteOBJ = inviteRow;
		Add<InviteUIActive>(Button(pop.InvitePopUpObj, "Btn_InviteInfo")).PromptMessage = "Invite players to add them to your friends' ranking.";
		Add<ShopBuy_CancelBtn>(Button(pop.InvitePopUpObj, "Btn_InviteClose")).type = 11;
		UIEventListener.Get(Button(rankPanel, "Btn_Invite")).onClick += go => { pop.InvitePopUpObj.SetActive(true); pop.BlackOut.gameObject.SetActive(true); invite.InviteInit(); };
		ui.obj14 = invite.gameObject;

		// The inbox: a row per message with its receive button, receive all; a lobby button opens it and loads the list.
		pop.RecivePopUpObj = Obj("ReceivePopUp", pop.gameObject, false);
		MessageUI messages = Child<MessageUI>(pop.RecivePopUpObj, "MessageList");
		GameObject messageRow = Prefab("MessageRow");
		Label(messageRow, "ItemName");
		Child<UITexture>(messageRow, "IconCheck");
		GameObject receive = Button(messageRow, "Btn_Receive");
		Add<BoxCollider>(receive);
		Add<ReceiveMessage>(receive).btnType = 1;
		messages.messageObj = messageRow;
		Add<ReceiveMessage>(Button(pop.RecivePopUpObj, "Btn_ReceiveAll")).btnType = 0;
		Add<ShopBuy_CancelBtn>(Button(pop.RecivePopUpObj, "Btn_ReceiveClose")).type = 10;
		GameObject messageBtn = Button(rankPanel, "Btn_Message");
		UIEventListener.Get(messageBtn).onClick += go => { pop.RecivePopUpObj.SetActive(true); pop.BlackOut.gameObject.SetActive(true); messages.MessageInit(); };
		ui.obj13 = messages.gameObject;

		// The attendance popup, open when the lobby loads: 30 day rows in a clipped panel, the stamp, and the OK button.
		pop.ApperPopUpObj = Obj("ApperPopUp", pop.gameObject);
		pop.MonthLabel = Label(pop.ApperPopUpObj, "ApperMonth");
		UIPanel panel = Child<UIPanel>(pop.ApperPopUpObj, "ApperPanel");
		ApperUI apper = Child<ApperUI>(panel.gameObject, "ApperList");
		apper.panel = panel;
		GameObject apperRow = Prefab("ApperRow");
		Sprite(apperRow, "Check");
		Label(apperRow, "Date");
		Label(apperRow, "ItemName");
		Sprite(apperRow, "ItemIMG");
		apper.apperObj = apperRow;
		GameObject stamp = Sprite(apper.gameObject, "StampSmooth", false).gameObject;
		Add<Animation>(stamp);
		ui.obj12 = stamp;
		pop.ApperBtn = Button(pop.ApperPopUpObj, "Btn_ApperOK");
		Sprite(pop.ApperBtn, "Font");
		Add<BoxCollider>(pop.ApperBtn);
		Add<ShopBuy_CancelBtn>(pop.ApperBtn).type = 9;
	}
}
