/*
 * Mass-skill button with a 30-second cooldown. Start deactivates the button's own object, so it
 * does nothing until it is activated again. coolTime starts below zero so the first press is
 * accepted. IsUseSkill then resets it to 30, and Update counts it down while filling the slider;
 * for example, 15 seconds left gives 1 - 15/30 = 0.5.
 */
using UnityEngine;

public class SkillButtonCtrl : MonoBehaviour {
    PlayerCtrl_Button playerCtrl;
    public UISprite iconSprite;
    public UISlider skillCoolTimer;

    float coolTime = -0.1f;
    float coolTimeMax = 30.0f;
	// Use this for initialization
	void Start () {
        gameObject.SetActive(false);

        playerCtrl = GameObject.Find("Player_Anim").GetComponent<PlayerCtrl_Button>();

        // Mass skill 2 swaps the icon; any other value keeps the sprite set in the inspector.
        if (Constants.SELECTED_MASS_SKILL == 2) {
            iconSprite.spriteName = "ico_skill02";
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (coolTime > 0) {
            coolTime -= Time.deltaTime;
            skillCoolTimer.sliderValue = 1 - (coolTime / coolTimeMax);
        }
	}

    void OnClick() {
        if (IsUseSkill())
        {
            playerCtrl.fireMassSkill();
        }
    }

    public bool IsUseSkill() {
        if (coolTime < 0)
        {
            coolTime = coolTimeMax;
            return true;
        }
        else {
            return false;
        }
    }
}
