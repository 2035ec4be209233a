/*
 * Makes a cloud pulse. After a random start delay of 0.1 to 2 seconds it scales to 1.1 with
 * iTween. Each onComplete names the next step, so cloudReset and cloudNoDelay call each other to
 * shrink to 1 and grow to 1.1 without end, each over a fresh random 0.2 to 0.8 seconds.
 */
using UnityEngine;
using System.Collections;

public class CloudScaleTrans : MonoBehaviour
{
	float startDelay;
	float scaleTime;
	void Start ()
	{
		startDelay = Random.Range(0.1f,2);
		StartCoroutine (cloudScale());
	}

	IEnumerator cloudScale()
	{
		scaleTime = Random.Range(0.2f,0.8f);
		yield return new WaitForSeconds (startDelay);
		
		Hashtable hash = new Hashtable ();
		
		hash.Add ("x", 1.1f);
		hash.Add ("y", 1.1f);
		hash.Add ("time", scaleTime);
		hash.Add ("onComplete", "cloudReset");
		iTween.ScaleTo (gameObject, hash);
	}
	void cloudReset()
	{
		scaleTime = Random.Range(0.2f,0.8f);
		
		Hashtable hash = new Hashtable ();
		
		hash.Add ("x", 1f);
		hash.Add ("y", 1f);
		hash.Add ("time", scaleTime);
		hash.Add ("onComplete", "cloudNoDelay");
		iTween.ScaleTo (gameObject, hash);
	}
	void cloudNoDelay()
	{
		scaleTime = Random.Range(0.2f,0.8f);
		
		Hashtable hash = new Hashtable ();
		
		hash.Add ("x", 1.1f);
		hash.Add ("y", 1.1f);
		hash.Add ("time", scaleTime);
		hash.Add ("onComplete", "cloudReset");
		iTween.ScaleTo (gameObject, hash);
	}
	

}
