/*
 * A click shows the box's open sprite. One second later show restores the closed sprite, hides
 * chouView, rolls a random item index and passes it to Pluck, then shows the blackout overlay.
 * type (0 to 2) picks the sprites and sets flag, which picks the odds.
 */
using UnityEngine;

public class OpenBox : MonoBehaviour {

	public int type;
	public int flag;

	public GameObject chouView;

	public ShopItemPluckBtnManager m_PluckManger;



	// Use this for initialization
	void Start () {

		UIEventListener.Get (gameObject).onClick = Click;
		print ("gsdagadsgfsd");
	}

	void Click(GameObject btn)
	{
		// While show is still pending, further clicks are ignored, so one click gives one draw.
		if (IsInvoking ("show"))
			return;
		print ("gsdagadsgfsd");
		switch (type) 
		{
		case 0:
			flag = 1;
			GetComponent<UISprite> ().spriteName = "bg_BX11";
			break;
		case 1:
			flag = 2;
			GetComponent<UISprite> ().spriteName = "bg_BX22";
			break;
		case 2:
			flag = 3;
			GetComponent<UISprite> ().spriteName = "bg_BX33";
			break;
		}
		Invoke ("show", 1.0f);
	}

	void show()
	{

		switch (type) 
		{
		case 0:
			flag = 1;
			GetComponent<UISprite> ().spriteName = "bg_BX1";
			break;
		case 1:
			flag = 2;
			GetComponent<UISprite> ().spriteName = "bg_BX2";
			break;
		case 2:
			flag = 3;
			GetComponent<UISprite> ().spriteName = "bg_BX3";
			break;
		}


		chouView.SetActive (false);
		if (flag == 1) 
		{

			// Integer Random.Range excludes its maximum, so roll is 1 or 2, an even split between
			// 18 and 20.
			int roll = Random.Range(1,3);
			if(roll == 1)
			{
				print ("1");
				m_PluckManger.Pluck (18);
			}else
			{
				print ("1");
				m_PluckManger.Pluck (20);
			}

		}


		if (flag == 2) 
		{
			// roll is 1 to 6: 1 or 2 gives 18, 3 or 4 gives 20, 5 gives 19 and 6 gives 17.
			int roll = Random.Range(1,7);
			if(roll == 1 || roll == 2)
			{
				print ("1");
				m_PluckManger.Pluck (18);
			}else if(roll == 3 || roll == 4)
			{
				print ("1");
				m_PluckManger.Pluck (20);
			}else if(roll == 5 )
			{
				print ("1");
				m_PluckManger.Pluck (19);
			}else
			{print ("1");
				m_PluckManger.Pluck (17);}
		}


		if (flag == 3) 
		{
			int roll = Random.Range(1,3);
			if(roll == 1)
			{
				print ("1");
				m_PluckManger.Pluck (19);
			}else
			{
				print ("1");
				m_PluckManger.Pluck (20);
			}
		}
		UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(true);
	}
}
