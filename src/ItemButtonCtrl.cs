/*
 * Spends potions counted from Constants.buff[0] to heal the player by hpValue per click, updating
 * the count label and dimming the button once none are left.
 */
using UnityEngine;

public class ItemButtonCtrl : MonoBehaviour {

	private PlayerCtrl_Button playerCtrl;
	
	public UISprite iconSprite;
	public UILabel label;
	public UILabel label2;
	
	int potionCount;
	int hpValue = 30;
	
	void Start () {
		
		// Hidden when buff[0] is below 1; the count shown is capped at 5.
		if(Constants.buff[0] < 1)	{
			gameObject.SetActive(false);
		} 
		
		playerCtrl = GameObject.Find("Player_Anim").GetComponent<PlayerCtrl_Button>();
		potionCount = Constants.buff[0];
		
		if(potionCount > 5)	potionCount = 5;
		
		label.text = potionCount + "";
	}
	
	void OnClick() {
	
		if(potionCount > 0 && playerCtrl.hp < playerCtrl.totalHp) { 
			
			potionCount--;
			
			// Example: with totalHp 100, hp 80 is within 30 of full and is raised to 100, while hp
			// 50 becomes 80.
			if(playerCtrl.hp >= playerCtrl.totalHp - hpValue) {
				playerCtrl.hp = playerCtrl.totalHp;
			} else if(playerCtrl.hp > 0	&& playerCtrl.hp < playerCtrl.totalHp - hpValue) {
				playerCtrl.hp += hpValue;	
			} 
			
			label.text = potionCount + "";
			
			if(potionCount < 1) {
				iconSprite.color = new Color(0.3f, 0.3f, 0.3f);
				label2.color = new Color(0.3f, 0.3f, 0.3f);
			}
		}
	}
}
