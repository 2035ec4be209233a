/*
 * Exposes six tutorial sprites through a static instance; only the first component to wake becomes
 * the instance.
 */
using UnityEngine;

public class MyTutorial : MonoBehaviour {

	public UISprite tutorial41;
	public UISprite tutorial42;
	public UISprite tutorial43;
	public UISprite tutorial44;
	public UISprite tutorial45;
	public UISprite tutorial46;

	public static MyTutorial instance = null;


	public void Awake()
	{
		if (instance == null)
		{
			instance = this;		
		}
	}
}
