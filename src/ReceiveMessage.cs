/*
 * Handles a message-box button. btnType 0 claims every message in Constants.messageList, 1 claims
 * the message whose id or KakaoMessageID equals this object's parent name, and 2 does nothing.
 * Gold, ruby and coupon amounts come from each message's TypeIdx and are added to Constants.user;
 * after a successful ClientController call they are saved through UserLocalStorage and the rank
 * labels are refreshed. The message UI is rebuilt with MessageInit.
 */
using UnityEngine;

using OBVITEC.WildShot;
using OBVITEC.WildShot.Data;



public class ReceiveMessage : MonoBehaviour
{
	public int btnType ; // 0 = 모두받기 , 1 = 콕찌르기 , 3 초대장
	
	/// <summary>
	/// Type and amount of the message matched in OnClick case 1; LoadGameUserInfo reads them, so
	/// they must be set before MessageComplete runs.
	/// </summary>
	public short typeIdx;
	public WildShotConstController._ItemType type ;

	bool isKakao;
	int LifeCount;

	void OnClick()
	{
		switch(btnType)
		{
		case 0 :
			// Amounts are added before the server call and stay added whatever it returns; only
			// success refreshes the labels and saves.
			foreach(Message msg in Constants.messageList)
			{
				if(msg.MessageType == (int)WildShotConstController._ItemType.ITEM_TYPE_LIFE)
				{
					LifeCount++;
				}
				else if(msg.MessageType == (int)WildShotConstController._ItemType.ITEM_TYPE_RUBY)
				{
					Constants.user.Ruby += msg.TypeIdx;
				}
				else if(msg.MessageType == (int)WildShotConstController._ItemType.ITEM_TYPE_GOLD)
				{
					Constants.user.Gold += msg.TypeIdx;
				}
				else if(msg.MessageType == (int)WildShotConstController._ItemType.ITEM_TYPE_ITEM_EXPERT_COUPON)
				{
					Constants.user.ItemExpertCoupon += msg.TypeIdx;
				}
				else if(msg.MessageType == (int)WildShotConstController._ItemType.ITEM_TYPE_ITEM_BASIC_COUPON)
				{
					Constants.user.ItemBasicCoupon += msg.TypeIdx;
				}
				else if(msg.MessageType == (int)WildShotConstController._ItemType.ITEM_TYPE_PET_EXPERT_COUPON)
				{
					Constants.user.PetExpertCoupon += msg.TypeIdx;
				}
				else if(msg.MessageType == (int)WildShotConstController._ItemType.ITEM_TYPE_PET_BASIC_COUPON)
				{
					Constants.user.PetBasicCoupon += msg.TypeIdx;
				}
				if(msg.isKakakoMessage)
				{
					isKakao = msg.isKakakoMessage;
				}
			}

			RootController._ResultCode _resultAll = ClientController.callWebServiceMessageReceiveAll(Constants.user.Idx);
			if(_resultAll != RootController._ResultCode.RESULT_CODE_SUCCESS)
			{
			}
			else
			{
				AllMessageComplete();
			}
			
			// The list is emptied and the UI rebuilt whether or not the server call succeeded.
			Constants.messageList.Clear();
			UIManager.messagUI.MessageInit();
			break;
		case 1 :
			long mesageIdx = 0;
			string kakakoMessageID = string.Empty;

			foreach(Message msg in Constants.messageList)
			{
				if(!msg.isKakakoMessage)
				{
					// The parent object's name is parsed as the message id, but only while passing
					// a message that is not a Kakao one.
					mesageIdx =   UIManager.StringTolong(transform.parent.name);
				}
				if(msg.Idx == mesageIdx)
				{
					type = (WildShotConstController._ItemType)msg.MessageType;
					typeIdx = msg.TypeIdx;
					isKakao = msg.isKakakoMessage;
				}
				// Kakao messages are matched by comparing the parent name with KakaoMessageID as
				// strings.
				if(transform.parent.name == msg.KakaoMessageID)
				{
					isKakao = msg.isKakakoMessage;
					kakakoMessageID = msg.KakaoMessageID;
				}
			}

			// 일반 게임 서버
			if(!isKakao)
			{
				RootController._ResultCode _result = ClientController.callWebServiceMessageReceive(Constants.user.Idx , mesageIdx , type , typeIdx );

				if(_result != RootController._ResultCode.RESULT_CODE_SUCCESS)
				{
				}
				else
				{
					MessageComplete();		
				}
			}
			break;
		case 2 : break;
			
		}
	}

	void AllMessageComplete()
	{
		UIManager.rank.gold.text = Constants.user.Gold.ToString();
		UIManager.rank.ruby.text = Constants.user.Ruby.ToString();
		UserLocalStorage.setUserInfo();
	}

	//일반 메세지 확인
	void MessageComplete()
	{
		GameObject.DestroyObject(transform.parent.gameObject);
		LoadGameUserInfo();

	}


	private void LoadGameUserInfo()
	{		
		// Life messages change no counter here; every branch is followed by a save and a rebuild
		// of the message list.
		switch(type)
		{
		case WildShotConstController._ItemType.ITEM_TYPE_GOLD :
			Debug.LogError("typeIdx " + typeIdx);
			Constants.user.Gold = Constants.user.Gold + typeIdx;
			UIManager.rank.gold.text = Constants.user.Gold.ToString();
			break;
			
		case WildShotConstController._ItemType.ITEM_TYPE_RUBY :
			Constants.user.Ruby = Constants.user.Ruby + typeIdx;
			UIManager.rank.ruby.text = Constants.user.Ruby.ToString();
			break;
			
		case WildShotConstController._ItemType.ITEM_TYPE_LIFE :
			
			break;
			
		case WildShotConstController._ItemType.ITEM_TYPE_ITEM_EXPERT_COUPON : Constants.user.ItemExpertCoupon += typeIdx; break;
		case WildShotConstController._ItemType.ITEM_TYPE_ITEM_BASIC_COUPON : Constants.user.ItemBasicCoupon += typeIdx; break;
		case WildShotConstController._ItemType.ITEM_TYPE_PET_EXPERT_COUPON : Constants.user.PetExpertCoupon += typeIdx; break;
		case WildShotConstController._ItemType.ITEM_TYPE_PET_BASIC_COUPON : Constants.user.PetBasicCoupon += typeIdx; break;
		}
		UserLocalStorage.setUserInfo();

		UIManager.messagUI.MessageInit();
	}

	public void LoadKakaoUserInfo()
	{
	}
}
