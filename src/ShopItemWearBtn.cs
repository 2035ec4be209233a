/*
 * Equips the weapon chosen in the item info panel. The first time, it moves the tutorial from step
 * 9 to step 10.
 */
using UnityEngine;

public class ShopItemWearBtn : MonoBehaviour
{
	public ShopItemBtnMansger ShopItemMannager;
	public GameObject rank;
	
	void OnClick()
	{
		SoundController.playSound(SoundController._SoundType.System_Click_1);	
		
		long idx = Constants.WeponIdx;

        print(Constants.WeponIdx);
		
		ShopItemMannager.ItemWear(idx);
        
        // The tutorial change happens after ItemWear is called, and only while the "Tutorial10"
        // PlayerPref is still 0.
        if (PlayerPrefs.GetInt("Tutorial10") == 0)
        {
            PlayerPrefs.SetInt("Tutorial10", 1);
            UIManager.TutorialMgr.stageTutorial.Tutorial10.gameObject.SetActive(true);
            UIManager.TutorialMgr.stageTutorial.Tutorial9.gameObject.SetActive(false);
        }
		
	}
	
	void Start () {
	}
}
