/*
 * Slides a panel. A click with both mianB and shengji hidden shows mianB and moves all right by
 * 0.1 each frame until its local x passes 230. Any other click moves it left until x drops below
 * 30, then hides both.
 */
using UnityEngine;

public class MbMove : MonoBehaviour {


	public GameObject mianB;
	public GameObject shengji;
	public GameObject all;

	private int flag = 0;



	void OnClick()
	{
		if(!mianB.activeSelf && !shengji.activeSelf)
		{
			mianB.SetActive(true);
			flag = 1;
			print("1");
		}else
		{
			flag = 2;
			print("2");
		}
	}


	void Update()
	{
		if(flag == 1)
		{
			all.transform.Translate(Vector3.right * 0.1f);
			print("111111");
			if(all.transform.localPosition.x > 230)
			{
				flag = 0;
			}
		}

		if(flag == 2)
		{
			all.transform.Translate(Vector3.left * 0.1f);
			print("222222");
			if(all.transform.localPosition.x < 30)
			{
				print("33333333");
				flag = 0;
				mianB.SetActive(false);
				shengji.SetActive(false);
			}
		}
	}
}
