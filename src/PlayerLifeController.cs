/*
 * Mirrors the player's health and stamina onto two UI sliders and shows one icon for each active
 * buff. init finds the player and seeds the bars from Constants, and lifeUpdate and steminaUpdate
 * recompute each ratio when they are called.
 */
using UnityEngine;

public class PlayerLifeController : MonoBehaviour
{
	public UISlider hpBar;
	public UISlider bulletBar;
	public GameObject gameoverUIs;
	public UILabel labelHP;
	
	float totalHp;
	
	GameManager01 gmc;
	
	[HideInInspector]
	public PlayerCtrl_Button player;
	
	public GameObject[] buffItems;
	//순서대로 속도 토템, 사격보조 토템, 공격력 토템, 연사력 토템, 충격 토템 , 화염 토템, 지뢰 토템, 역주행 토템
	
	void Start()
	{
		init();
		
		// Assumes buffItems and Constants.buff each have at least eight entries. An icon is shown
		// when its count is above zero.
		for(int i = 0; i < 8; i++)
		{
			buffItems[i].SetActive(Constants.buff[i] > 0 ? true : false);
		}
	}
	
	public void init()
	{
		player = GameObject.FindGameObjectWithTag("PLAYER").GetComponentInChildren<PlayerCtrl_Button>();
		
		totalHp = Constants.inGameTotalHP;
		
		// The cast makes this a float division, so 50 of 100 HP gives 0.5.
		hpBar.sliderValue = Constants.inGameCurrentHP / (float) Constants.inGameTotalHP;
		steminaUpdate();
	}
	
	public void lifeUpdate()
	{
		// When hp equals totalHp, the bar is set to full directly.
		if(totalHp != player.hp)
		{
			hpBar.sliderValue = player.hp / totalHp;
		}
		else 
		{
			hpBar.sliderValue = 1;
		}
	}
	
	public void steminaUpdate()
	{
		bulletBar.sliderValue = player.stamina / player.totalBulletAmount;
	}
}
