/*
 * Registers its click handler in Start; a click equips Constants.SkillIdx into the slot given by
 * type.
 */
using UnityEngine;

public class ShopSkillWearBtn : MonoBehaviour {
	public ShopSkillBtnManager ShopSkillMannager;
	
	public int type;

	void Start () {
	
		UIEventListener.Get(this.gameObject).onClick += BtnEvent_Equip;
	}
	
	public void BtnEvent_Equip(GameObject obj)
	{	
		ShopSkillMannager.SkillWear(Constants.SkillIdx,type);
		
	}
}
