/*
 * Plays the collapse of background scenery. DestroyBuildings shifts depths, spawns dust, slides
 * this object to local (0, -1, 1.354) with iTween and shakes the PlayerMainCamera camera; when the
 * move ends, destoryDusts removes the dust. DestroyCastle spawns dust that removes itself after 6
 * seconds and shakes the camera for longer. It then starts one coroutine per castile piece, and
 * each one sinks its piece after a growing delay.
 */
using UnityEngine;
using System.Collections;

public class BuildingsCtrl : MonoBehaviour 
{
	private Vector3 cPos;
	private Vector3 movePos;
	
	public GameObject otherBG;
	
	public GameObject dustsPrefab;
	public GameObject dustsPoint;
	public GameObject[] castile;
	private GameObject dusts;
	
	private Color trans;
	public AudioClip earthquakeFX;
	
	private float localTime = 0;

	void Start () 
	{
		trans = Color.white;
		trans.a = 0;
	}
	
	public void DestroyBuildings()
	{
		Vector3 otherBGPos = otherBG.transform.position;
		otherBG.transform.position = new Vector3(otherBGPos.x, otherBGPos.y, otherBGPos.z - 1.85f); 
		
		dusts = Instantiate(dustsPrefab, dustsPoint.transform.position, dustsPoint.transform.rotation) as GameObject;
		
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 1.354f);
		
		Hashtable hash = new Hashtable();
		hash.Add("position",new Vector3(0, -1, 1.354f));
		hash.Add("islocal", true);
		hash.Add("speed", 0.2f);
		hash.Add("looptype","once");
		hash.Add("easetype",iTween.EaseType.linear);
		// iTween sends this message to this object when the move ends, and that call is what
		// clears dusts.
		hash.Add("oncomplete", "destoryDusts");
		iTween.MoveTo(this.gameObject,hash);
		
		GameObject.Find("PlayerMainCamera").GetComponent<CameraCtrl>().shakeCamera(CameraCtrl._SHAKE_TYPE.NORMAL, 4f);
	}
	
	public void DestroyCastle()
	{
		dusts = Instantiate(dustsPrefab, dustsPoint.transform.position, dustsPoint.transform.rotation) as GameObject;

		
		Destroy(dusts, 6.0f);
		
		GameObject.Find("PlayerMainCamera").GetComponent<CameraCtrl>().shakeCamera(CameraCtrl._SHAKE_TYPE.NORMAL, 6f);
		
		foreach(GameObject piece in castile)
		{
			// The delays run 0, 0.3 and 0.6 seconds for the first three pieces. localTime is never
			// reset, so a second call continues from the delay the first call reached.
			StartCoroutine(DestroyDelay(localTime , piece));
			localTime += 0.3f;
		}
	}
	IEnumerator DestroyDelay(float time, GameObject piece)
	{
		yield return new WaitForSeconds(time);

		Hashtable hash = new Hashtable();
		hash.Add("position",new Vector3(0, -1, 1.354f));
		hash.Add("islocal", true);
		hash.Add("speed", 0.2f);
		hash.Add("looptype","once");
		hash.Add("easetype",iTween.EaseType.linear);
		iTween.MoveTo(piece,hash);
		

	}
	
	void destoryDusts()
	{
		Destroy(dusts);
	}
}
