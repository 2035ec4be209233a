/*
 * Mirrors the press state into isFire on the AIM-tagged AimCtrlAutoTarget: holding sets it,
 * releasing clears it, and input during pause is ignored.
 */
using UnityEngine;

public class FireBtnCtrl : MonoBehaviour {

	private AimCtrlAutoTarget aimCtrl;
	// Use this for initialization
	void Start () {
		aimCtrl = GameObject.FindGameObjectWithTag("AIM").GetComponent<AimCtrlAutoTarget>();
	}
	
	void OnPress(bool isDown) {
		if(Constants.isPause) {
			return;
		}
		
        if (!isDown)
            aimCtrl.isFire = false;
        else
            aimCtrl.isFire = true;
    }
}
