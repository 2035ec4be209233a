using UnityEngine;
using System.Collections;

public class ActiveSkillController : MonoBehaviour {

	public static bool IsDoubleClick = false;

	//쿨타임 갱신주기
	private const float _UPDATE_TIME = 0.5f;
	//유저의 전체 쿨타임 비율. -값은 적용되지 않음
	private float coolTime = -0.1f;

    //유저의 컨트롤러값 입력
    private PlayerCtrl_Button playerCtrl;
	//스킬의 아이콘 이미지
	public UISprite iconSprite;
	//스킬의 쿨타임 wildshootHUd.prefab 안의 skillCoolTime 참조
	public UISlider skillCoolTimer;
	//쿨타임 초단위
	private float coolTimeMax = 30f;
	
	public PauseController pausecontroller;


	void Start () {

        playerCtrl = GameObject.Find("Player_Anim").GetComponent<PlayerCtrl_Button>();

		//아이템 정보 받아오기
		try {
            Item itemInfo = Constants.getItem(Constants.selectedCharacter.ItemIdx1);

			coolTimeMax = 30.0f;		

			if( Constants.buff[(int)Constants._BUFF_TYPE._BUFF_SKILL_COOL_TIME] > 0)
				coolTimeMax = 30.0f;
		} catch(System.Exception ex) {
			Utils.Log("ActiveSkillController error:" + ex.StackTrace);
		}
		skillCoolTimer.sliderValue = 0f;
	}

	void Update () {
		if(coolTime > 0) {
			coolTime -= Time.deltaTime;
			// The slider shows the remaining share of the cooldown. With coolTimeMax 30 and
			// coolTime 15 it reads 0.5, falling from 1 to 0.
			skillCoolTimer.sliderValue = 1 - (1.0f - coolTime / coolTimeMax);
		}
	}

	//클릭을 받아서 아이템 액티브 발동. 쿨타임 갱신
	void OnClick () {
		if(Application.loadedLevelName == "scStage01")
		{
			if(MyTutorial.instance.tutorial41.gameObject.activeSelf
			   || MyTutorial.instance.tutorial44.gameObject.activeSelf 
			   || MyTutorial.instance.tutorial42.gameObject.activeSelf)
			{		
				return;
			}
		}

        // IsUseSkill restarts the cooldown whenever it returns true, so call it only once per
        // click.
        if (IsUseSkill())
            playerCtrl.activeSkillFire();

		if(MoveButtonCtrl.IsClickRight || MoveButtonCtrl.IsClickLeft)
		{
			return;
		}

		//tuto
		if( PlayerPrefs.GetInt("Tutorial44") == 0)
		{
			PlayerPrefs.SetInt("Tutorial44", 1);
			MyTutorial.instance.tutorial43.gameObject.SetActive(false);
			
			// WaitForSeconds runs on scaled time, so timeScale must be 1 before the coroutine
			// starts, or the wait never ends.
			Time.timeScale = 1;
			Constants.isPause = false;
			
			StartCoroutine(WaitForTwo(2f));
		}
	}

	//코루틴2초
	private IEnumerator WaitForTwo(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);

		MyTutorial.instance.tutorial44.gameObject.SetActive(true);
		
		IsDoubleClick = true;
		
		Constants.isPause = true;
		// Pauses the game again once the next tutorial step is shown.
		Time.timeScale = 0;

	}

	// 아이템이 사용가능한 경우 인제 레벨의 쿨타임을 적용하고 Respons 줌
	public bool IsUseSkill() {
		if(coolTime <= 0) {
			coolTime = coolTimeMax;
			return true;
		}

		return false;
	}
}
