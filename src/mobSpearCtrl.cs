using UnityEngine;

public class MobSpearCtrl : MonoBehaviour {
	public Transform pos;
	// Update is called once per frame
    void Update()
    {
		RaycastHit hitInfo;
	           // Probes 10 units along pos.forward each frame; the hit result is not used.
	           if(Physics.Raycast(pos.position,pos.forward,out hitInfo,10.0f)){
				 }
    }
}
