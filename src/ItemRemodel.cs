/*
 * Fills the remodel panel for the weapon at Constants.WeponIdx, using its ConstItem row and the
 * ConstItemGradeup row for its grade. The panel shows two copies of the weapon icon and frame, two
 * rows of stars, and the four medal counts the user owns beside the four counts required. It also
 * shows the option panel, hides the strengthen panel if present, and clears the shared price
 * label. Callers must invoke ItemRemodelInit explicitly, because Start does nothing.
 */
using UnityEngine;
using GameStructManager;
using System.Collections.Generic;


public class ItemRemodel : MonoBehaviour {
    //remodel

    public UISprite MainItemIcon1;

    public UISprite MainItemIcon2;

    public UISprite MainItemFram1;

    public UISprite MainItemFram2;

    public List<GameObject> StartObjList1 = new List<GameObject>();

    public List<GameObject> StartObjList2 = new List<GameObject>();

    //mate list1
    public UILabel ItemName1;

    public UILabel ItemCount1;

    public UILabel ItemNeed1;

    public UISprite IconSprite1;

    public UISprite FrameSprite1;

    //mate list2
    public UILabel ItemName2;

    public UILabel ItemCount2;

    public UILabel ItemNeed2;

    public UISprite IconSprite2;

    public UISprite FrameSprite2;

    //mate list3
    public UILabel ItemName3;

    public UILabel ItemCount3;

    public UILabel ItemNeed3;

    public UISprite IconSprite3;

    public UISprite FrameSprite3;

    //mate list4
    public UILabel ItemName4;

    public UILabel ItemCount4;

    public UILabel ItemNeed4;

    public UISprite IconSprite4;

    public UISprite FrameSprite4;

    public UILabel MainOption;

    public GameObject RemodelOption;

    public GameObject StrongOption;

    /// <summary>
    /// Sets the help type first, so help opened from this screen refers to remodelling.
    /// </summary>
    public void ItemRemodelInit()
    {
        UIManager.help_type = UIManager.HELP_TYPE.HELP_REMODEL;

        ConstItem thisWeponRef = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item,
                                Constants.getItem(Constants.WeponIdx).ItemIdx);
        ConstItemGradeup thisWeponRefGradeUp = WildShotConstController.info<ConstItemGradeup>(
            WildShotConstController._ListType.ItemGradeUp, thisWeponRef.Grade);
        
        MainItemIcon1.spriteName = thisWeponRef.ImageString;
        // Frame names are indexed from zero while grades start at 1, so grade 1 uses frameName[0]
        // and grade 4 uses frameName[3].
        MainItemFram1.spriteName = UIManager.frameName[thisWeponRef.Grade - 1];
        MainItemIcon2.spriteName = thisWeponRef.ImageString;
        MainItemFram2.spriteName = UIManager.frameName[thisWeponRef.Grade - 1];

        // All stars are cleared before lighting, so a panel reused for a lower-grade weapon shows
        // no stars left over.
        foreach (GameObject star in StartObjList1) star.SetActive(false);
        // Lights exactly Grade stars, so a grade 2 weapon lights indices 0 and 1.
        for (int i = 0; i < thisWeponRef.Grade; i++)
        {
            StartObjList1[i].SetActive(true);
        }

        foreach (GameObject star in StartObjList2) star.SetActive(false);
        // The bound is <=, so this row lights one star more than the first row: grade 2 lights
        // indices 0, 1 and 2. The list needs at least Grade + 1 entries.
        for (int i = 0; i <= thisWeponRef.Grade; i++)
        {
            StartObjList2[i].SetActive(true);
        } 

        RemodelOption.SetActive(true);



        // The null check lets the panel work where no strengthen option object is assigned.
        if (StrongOption != null)
        {
            StrongOption.SetActive(false);
        }

        ItemCount1.text = Constants.user.StageMedal1.ToString();
        ItemCount2.text = Constants.user.StageMedal2.ToString();
        ItemCount3.text = Constants.user.StageMedal3.ToString();
        ItemCount4.text = Constants.user.StageMedal4.ToString();

        ItemNeed1.text = thisWeponRefGradeUp.StageMedal1.ToString();
        ItemNeed2.text = thisWeponRefGradeUp.StageMedal2.ToString();
        ItemNeed3.text = thisWeponRefGradeUp.StageMedal3.ToString();
        ItemNeed4.text = thisWeponRefGradeUp.StageMedal4.ToString();

        MainOption.text = string.Format(WildShotConstController.getText(14061));



        // Remodelling is not priced in gold here, so the price label shared with the strengthen
        // screen is reset to 0.
        UIManager.itemStr.Price.text = "0";
    }

	// Use this for initialization
	void Start () {
	
    }
}
