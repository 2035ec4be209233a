/*
 * Switches a three-tab shop popup. changeBtnBg resets all three tab sprites and panels, turns on
 * the blackout and plays a click sound. The case for the given id then calls the matching
 * UIManager init method and shows the matching panel and side object. Tutorials 5 and 8 each open
 * once, guarded by PlayerPrefs flags.
 */
using LitJson;
using UnityEngine;

public class ShopPopBtnManagerGroup3 : MonoBehaviour
{
    public UISprite bgSprite01;
    public UISprite bgSprite02;
	public UISprite bgSprite03;

    public UILabel PetName;
    public UILabel PetOption;
    public UISprite PetIcon;

	public GameObject	panel_Char;
    public GameObject panel_Skill;
    public GameObject panel_Pet;

    public GameObject skill_side;        
    public GameObject Item_side;
    public GameObject Pet_side;

    public void changeBtnBg(int id)
    {
        bgSprite01.GetComponent<UISprite>().spriteName = "btn_tab_select";
        bgSprite02.GetComponent<UISprite>().spriteName = "btn_tab_select";
		bgSprite03.GetComponent<UISprite>().spriteName = "btn_tab_select";
        
		panel_Char.SetActive(false);
        panel_Skill.SetActive(false);
        panel_Pet.SetActive(false);

        UIManager.PopUpMgr.BlackOut.gameObject.SetActive(true);
        SoundController.playSound(SoundController._SoundType.System_Click_1);

        switch (id)
        {
            // Case 0 activates no panel and changes no tab sprite. It only calls ItemInit and may
            // open tutorial 5, so every panel stays hidden from the reset above.
            case 0:

				UIManager.shopItemMgr.ItemInit();

				// GetInt returns 0 for a missing key, so the tutorial shows once; the key is
				// written before it opens.
				if (PlayerPrefs.GetInt("Tutorial5") == 0)
                {
                    PlayerPrefs.SetInt("Tutorial5", 1);
                    UIManager.TutorialMgr.Tutorial5.gameObject.SetActive(true);
                }

                Debug.Log("장비선택");
                break;
            case 1:
                // Id 1 uses the third tab sprite and id 2 uses the second, so tab positions and
                // ids are not in the same order.
                bgSprite03.GetComponent<UISprite>().spriteName = "btn_tab_normal";
                panel_Skill.SetActive(true);
                Debug.Log("스킬선택");

                // Item_side and Pet_side are skipped when unassigned, but skill_side is used
                // without a check.
                if (Item_side != null)
                {
                    Item_side.SetActive(false);
                }

                if (Pet_side != null)
                {
                    Pet_side.SetActive(false);
                }
                skill_side.SetActive(true);

                UIManager.shopSkillMgr.SkillInit();


                break;
            case 2:
                bgSprite02.GetComponent<UISprite>().spriteName = "btn_tab_normal";
                panel_Pet.SetActive(true);
                Debug.Log("펫선택");
                Pet_side.SetActive(true);

                if (Item_side != null)
                {
                    Item_side.SetActive(false);
                }
                if (skill_side != null)
                {
                    skill_side.SetActive(false);
                }

				// PetInit runs after the side objects are switched, so only Pet_side is active
				// when the pet view initialises.
				UIManager.shopPetMgr.PetInit();

                if (PlayerPrefs.GetInt("Tutorial8") == 0)
                {
                    PlayerPrefs.SetInt("Tutorial8", 1);
                    UIManager.TutorialMgr.Tutorial8.gameObject.SetActive(true);
                }

                break;

            default:
                break;
        }
    }
}
