/*
 * Init redraws a 20-level map. It first locks every level by disabling its collider, setting the
 * locked sprite and hiding its marker. It then unlocks levels up to the player's progress, and
 * indices 4, 9, 14 and 19 use their own sprites in both states.
 */
using UnityEngine;

public class ChangeMap : MonoBehaviour {

    public GameObject NextLev1;
    public GameObject NextLev2;
    public GameObject NextLev3;
    public GameObject StagenameObj;
    public UILabel StagenameLabel;
    public UISprite btnNomal, fontNomal;
    public UISprite btnChallenge, fontChallenge;
    public GameObject DekaronTrans;
    public UILabel DekaronNum;
    public UISprite Name;
    public GameObject start2;
    public GameObject[] lev;
    public int type;
    public GameObject[] Biaoji;
    public UISprite[] AnN;
    public GameObject[] AnBox;
    public static int Flag = 0;
    public static int open = 0;
    void Start()
    {
    }
    public void Init()
    {
        // Biaoji, AnBox and AnN each need at least 20 elements.
        for (int i = 0; i < 20;i++ )
        {
            Biaoji[i].SetActive(false);
            AnBox[i].GetComponent<BoxCollider>().enabled = false;
            AnN[i].spriteName = "hhj";
            if (i == 4 || i == 9 || i == 14 || i == 19)
            {
                AnN[i].spriteName = "jkh";
            }
            
        }
        // Levels 0 through LevNum are unlocked; LevNum 20 (level 20 cleared) is held at 19, the
        // last index. Only that level gets the marker.
        int levNum = Mathf.Min(Constants.user.LevNum, 19);
        for (int i = 0; i <= levNum;i++ )
        {
            AnBox[i].GetComponent<BoxCollider>().enabled = true;
            AnN[i].spriteName = "dd";
            if (i == 4 || i == 9 || i == 14 || i == 19)
            {
                AnN[i].spriteName = "fdg";
            }
        }
        // For example, LevNum 7 unlocks indices 0 through 7 and marks index 7.
        Biaoji[levNum].SetActive(true);

    }
}
