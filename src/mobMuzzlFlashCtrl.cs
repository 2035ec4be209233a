/*
 * Doubles a spawned muzzle flash's scale over 0.2 seconds, then destroys it when the growth ends.
 */
using UnityEngine;
using System.Collections;

public class MobMuzzlFlashCtrl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Hashtable tmpHash=new Hashtable();
		tmpHash.Add("amount",new Vector3(2,2,2));
		tmpHash.Add("time",0.2f);
		iTween.ScaleBy(gameObject,tmpHash);
		Destroy(gameObject,0.2f);
	}
}
