/*
 * Staged explosion. The object is scaled to 1.3, then 0.3 s later every nextBoom object is
 * activated with this bulletDmg, and after another 0.3 s every lastBoom object is activated.
 */
using UnityEngine;
using System.Collections;

public class st04BossBoom : MonoBehaviour {
	
	public GameObject[] nextBoom;
	public GameObject[] lastBoom;
	public int bulletDmg;
	private int count;

	// Use this for initialization
	void Start () {
		StartCoroutine(nextBoomDelay(0.3f));
		gameObject.transform.localScale = new Vector3(1.3f,1.3f,1.3f);		
			
		
	}
	
	IEnumerator nextBoomDelay(float time)
	{
		yield return new WaitForSeconds(time);
		if(count == 0)
		{
			foreach(GameObject a in nextBoom)
			{
				a.SetActive(true);
				// Each activated object must have a BulletDmgCtrl in its children.
				a.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = bulletDmg;
			}
			// count moves the second run of this coroutine to the lastBoom branch.
			count++;
			StartCoroutine(nextBoomDelay(0.3f));
		}
		else{
			foreach(GameObject a in lastBoom)
			{
				a.SetActive(true);
				a.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = bulletDmg;
			}
			
			
		}
	}
}
