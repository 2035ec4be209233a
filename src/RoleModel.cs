/*
 * Shows a character's current and next-level stats and an upgrade cost by swapping MessionView for
 * LevelView when the level button is clicked, and swaps the two views back on the back button.
 * Next-level values come from the Constants getters, which read Constants.selectedCharacter, so
 * the level is raised around those calls and restored afterwards.
 */
using UnityEngine;
public class RoleModel : MonoBehaviour {
	
	public GameObject MessionView;
	public GameObject LevelView;
	public GameObject Btn_level;
	public GameObject Btn_Back;
	public GameObject move;
	
	
	
	public UILabel rolelev;
	public UILabel rolehp;
	public UILabel roleat;
	public UILabel roleats;
	public UILabel rolemaz;
	
	
	public UILabel nowlev;
	public UILabel nowhp;
	public UILabel nowat;
	public UILabel nowats;
	public UILabel nowmaz;
	
	
	
	public UILabel nextlev;
	public UILabel nexthp;
	public UILabel nextat;
	public UILabel nextats;
	public UILabel nextmaz;
	
	
	public UILabel OneUpgold;
	public UILabel TenUpgole;
	public UIImageButton Upgradebtn;

	
	// Use this for initialization
	void Start () {
		UIEventListener.Get(Btn_level).onClick = LevButonClick;
		UIEventListener.Get(Btn_Back).onClick = ButonClick;
		UIEventListener.Get(move).onClick = moves;
	}
	
	void LevButonClick(GameObject Btn_level){
		


		
	MessionView.SetActive(false);
	LevelView.SetActive(true);
	
	// Current values are copied from the role labels, so those labels must already be filled when
	// this runs.
	nowhp.text = rolehp.text;
	nowat.text = roleat.text;
	nowats.text = roleats.text;
	nowmaz.text = rolemaz.text;
	nowlev.text = rolelev.text;
		
		
		// The level is raised by one only while the next-level labels are filled, so the getters
		// return next-level figures; the decrement must follow or the character would keep the
		// extra level.
		Constants.selectedCharacter.CharLevel++;	
		nextlev.text = Constants.selectedCharacter.CharLevel.ToString();
		nexthp.text = Constants.getHP().ToString();
		nextat.text=  Constants.getAttackPower().ToString();
		nextats.text=  Constants.getDisplayAttackSpeed().ToString();
		nextmaz.text = Constants.getMagazine().ToString();
		Constants.selectedCharacter.CharLevel--;
		
	// Cost tiers test CharLevel-1: level 3 gives 3*100=300, level 6 gives 6*200=1200, level 12
	// gives 4400, and levels 13 to 31 give 5000; a level outside every tier leaves the label's old
	// text.
	if (Constants.selectedCharacter.CharLevel-1 >= 0 && Constants.selectedCharacter.CharLevel-1 < 4) {
			OneUpgold.text = (Constants.selectedCharacter.CharLevel*100).ToString();
		}
		else if (Constants.selectedCharacter.CharLevel-1 >= 4 && Constants.selectedCharacter.CharLevel-1 < 8) {
			OneUpgold.text = (Constants.selectedCharacter.CharLevel*200).ToString();
		}
		else if (Constants.selectedCharacter.CharLevel-1 >= 8 && Constants.selectedCharacter.CharLevel-1 < 11) {
			OneUpgold.text = (Constants.selectedCharacter.CharLevel*300).ToString();
		     }
		else if (Constants.selectedCharacter.CharLevel-1 == 11) {
			OneUpgold.text = ("4400");
		     }
	else if (Constants.selectedCharacter.CharLevel-1 >= 12 && Constants.selectedCharacter.CharLevel-1 <= 30) {
			OneUpgold.text = ("5000");
		    }
		
		// From level 30 the cost label is hidden and the button and its Background child switch to
		// the btn_ymj sprites; below 30 they are set back, because the same objects are reused on
		// every click.
		if(Constants.selectedCharacter.CharLevel >= 30){
			
			OneUpgold.gameObject.SetActive(false);
			
			Upgradebtn.normalSprite = "btn_ymj";
			Upgradebtn.hoverSprite = "btn_ymj_click";
			Upgradebtn.pressedSprite = "btn_ymj_click";
			Upgradebtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "btn_ymj";
		}
		else {
			OneUpgold.gameObject.SetActive(true);
			Upgradebtn.normalSprite = "btn_sj";
			Upgradebtn.hoverSprite = "btn_sj_click";
			Upgradebtn.pressedSprite = "btn_sj_click";
			Upgradebtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "btn_sj";
		}

	}
	
	void ButonClick(GameObject Btn_back){
		MessionView.SetActive(true);
		LevelView.SetActive(false);

	}
	void moves(GameObject btn){
	}
}
