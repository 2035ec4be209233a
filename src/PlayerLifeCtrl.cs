/*
 * Mirrors the player's hit points into an HP label and a slider, and shows the active buff icons.
 * Update does nothing until init has run. init finds the PLAYER-tagged object, records its hp as
 * the maximum, fills the buff slots and sets the started flag.
 */
using UnityEngine;
using System.Collections;

public class PlayerLifeCtrl : MonoBehaviour
{
    public UISlider hpBar;
    public GameObject gameoverUIs;
    
    public UILabel labelHP;

    [HideInInspector]
    public float cHp;
    float totalHp;

    GameManager01 gmc;
    [HideInInspector]
    public PlayerCtrl_Button player;

    public GameObject[] buffs;
    bool started = false;
    int buffCnt;
    string[] buffName = {"ico_hp", "ico_burningx2", "ico_bullet"};

    void Start()
    {
    }

    public void init()
    {
        player = GameObject.FindGameObjectWithTag ("PLAYER").GetComponentInChildren<PlayerCtrl_Button>();
        // The starting hp is taken as full health for every later ratio.
        totalHp = player.hp;
        
        Utils.Log("first HP : "+player.hp);
        hpBar.sliderValue = 1;

        setBuff();
        started = true;
    }
    void Update()
    {
        if (started)
        {
            cHp = player.hp;
            labelHP.text = cHp + string.Empty;

            if (totalHp != cHp)
            {
                // Ratio of current to starting hp; for example, 30 of 60 gives 0.5.
                hpBar.sliderValue = cHp / totalHp;

                // Below 1 hp the game-over UI is moved to z = 0, and this class never moves it
                // back.
                if (cHp < 1)
                {
                    Vector3 pos = gameoverUIs.transform.position;
                    pos.z = 0;
                    gameoverUIs.transform.position = pos;
                }
            }
            else
            {
                hpBar.sliderValue = 1;
            }
        }
    }
    /// <summary>
    /// Checks Constants.buff entries in the order 1, 0, 2 and fills the buff slots from index 0
    /// with no gaps. For example, with only buff[0] and buff[2] above 0, slot 0 shows ico_burningx2
    /// and slot 1 shows ico_bullet. The buffs array needs at least as many entries as there are
    /// active buffs.
    /// </summary>
    void setBuff()
    {
        System.Collections.ArrayList activeBuffNames = new System.Collections.ArrayList();
        if (Constants.buff[1] > 0)
        {
            activeBuffNames.Add(buffName[0]);
        }
        if (Constants.buff[0] > 0)
        {
            activeBuffNames.Add(buffName[1]);
        }
        if (Constants.buff[2] > 0)
        {
            activeBuffNames.Add(buffName[2]);
        }
        buffCnt = activeBuffNames.Count;
        for (int i = 0; i < buffCnt; i++)
        {
            this.buffs[i].SetActive(true);
            this.buffs[i].GetComponent<UISprite>().spriteName = (string)activeBuffNames[i];

        }
    }
}
