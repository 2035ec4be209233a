/*
 * Handles the strengthen and remodel buttons, using the inspector-set type to apply the action to
 * the currently selected weapon, Constants.WeponIdx. Any type other than "Str" or "Remodel" only
 * plays the click sound.
 */
using UnityEngine;

public class ShopItemStrengthen : MonoBehaviour 
{
	public UISprite name;
	public ShopItemBtnMansger ShopItemMannager;
	public string type;
    public UISprite sprite1;
    public UISprite sprite2;
    void OnClick()
	{
        SoundController.playSound(SoundController._SoundType.System_Click_1);
		switch (type)
		{
			case "Str":
                // The strengthen tutorial popup appears only the first time, tracked in
                // PlayerPrefs.
                if (PlayerPrefs.GetInt("Tutorial7") == 0)
                {
                    PlayerPrefs.SetInt("Tutorial7", 1);
                    UIManager.TutorialMgr.Tutorial7.gameObject.SetActive(true);
                } 

				ShopItemMannager.ItemStrong(Constants.WeponIdx);
                ShopPopBtnCtrlGroup3.clearType = 0;
				break;
			
			case "Remodel":
				ShopItemMannager.ItemRemodel(Constants.WeponIdx);	
				break;
		}
    }

	void Start () {
	}
}
