/*
 * On click, sells the item whose Idx is the parent row's name, as set by the skill list.
 */
using UnityEngine;

public class ShopSkillSelBtn : MonoBehaviour {
	public string type;
	public ShopSkillBtnManager ShopSkillMannager;

	public void OnClick()
	{
		type = this.gameObject.transform.parent.name;
		
		ShopSkillMannager.SkillSell(UIManager.StringTolong(type));
		
	}

	void Start () {
		
	}
}
