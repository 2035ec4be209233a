/*
 * Plays one meteor effect. While the body is present, Update spawns a randomly turned cloud every
 * 0.1 s. After 0.95 s the coroutine stops the clouds, spawns an explosion and shakes the player
 * camera, and the whole object destroys itself after 2 s. setObjectSize("back") shrinks the body
 * to two thirds, and the same mType makes later clouds and the explosion two thirds as well.
 */
using UnityEngine;
using System.Collections;

public class MeteoCtrl1 : MonoBehaviour {
	public GameObject body;
	public GameObject explosion;
	public GameObject cloud;
	private string mType="front"; //methodで変えたやつ入ってくる

	private float lastCloudTime;

	private bool bodyGone;


	void Start () {

		// lastCloudTime is the last time a cloud was spawned, not the game start.
		lastCloudTime=Time.time; //ゲーム開始時間

		StartCoroutine (shotMeteo());
        Destroy(gameObject, 2f);
	}

	void Update () {
		//速すぎる所を防止するもの
		if (Time.time>lastCloudTime+0.1f&&!bodyGone) {
			lastCloudTime=Time.time;

			int angleStep = Random.Range (0, 60);
			// angleStep from 0 to 59 times 6 gives a z rotation in 6-degree steps, from 0 to 354
			// degrees.
			GameObject go = (GameObject)Instantiate (cloud, body.transform.position, Quaternion.Euler (0, 0, 6 * angleStep));

			if(mType=="back"){
				go.transform.localScale = go.transform.localScale *2/3; //3分2にしますってこと
			}
			Destroy(go,1f);
		}
	}

	IEnumerator shotMeteo(){
		//即消さないためtime設定
		yield return new WaitForSeconds(0.95f);
		bodyGone = true;
		GameObject go = (GameObject)Instantiate (explosion, body.transform.position, Quaternion.identity);
		if(mType=="back"){
			go.transform.position =new Vector3(go.transform.position.x,go.transform.position.y,go.transform.position.z+0.01f);
			go.transform.localScale = go.transform.localScale*2/3; //3分2にしますってこと
		}

		GameObject.Find ("PlayerMainCamera").GetComponent<CameraCtrl> ().shakeCamera (CameraCtrl._SHAKE_TYPE.EASY,2.0f);
        Destroy(go, 1.9f);
	}
	//object StageScript2クラスに合わせるmethod
	public void setObjectSize(string type){
		mType=type;
		if(type=="back"){
			body.transform.localScale=body.transform.localScale*2/3;
		}
	}
}
