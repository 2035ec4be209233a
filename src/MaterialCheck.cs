/*
 * Lets the player tick or untick a weapon as material for strengthening, keeping a shared material
 * list and running gold price in step. A click first checks the weapon against every character's
 * equipped weapon and the currently selected weapon. If it matches, a popup blocks the click and
 * the object is locked. Otherwise selectItem flips the tick and adds or removes the item's Gold
 * from the total.
 */
using UnityEngine;
using System.Collections.Generic;

public class MaterialCheck : MonoBehaviour
{
	public UISprite CheckIcon;
	private bool bCheck = false;
	
	public List<GameObject> MateStartObjList = new List<GameObject>();
    /// <summary>
    /// 1 allows toggling; once a blocked click sets it to 2, nothing here sets it back, so that
    /// object stays unselectable.
    /// </summary>
    public int flag = 1;
	
	void Start () 
	{
		UIEventListener.Get( this.gameObject ).onClick += BtnEvent_IconCheck;	
		
		CheckIcon.enabled = false;
	}

	public void BtnEvent_IconCheck( GameObject obj )
	{	
		// With an empty characterList this loop never runs, so the WeponIdx comparison inside it
		// is skipped as well.
		foreach( Character item in Constants.characterList )
		{
			if( item.WeaponIdx.ToString() == obj.name || Constants.WeponIdx.ToString() == obj.name) 
            {
                UIManager.PopUpMgr.MessagePopupObj.SetActive(true);
                UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(true);
                UIManager.PopUpMgr.MessageLabel.text = "已装备武器不能强化";

                flag = 2;
				return;
			}
		}

        if (flag == 1)
        {
            // Toggle state is per object, so a second click on the same material undoes the first.
            bCheck = !bCheck;
            selectItem(bCheck);
        }
    }

	/// <summary>
	/// Adds on select and subtracts on deselect using the same item's Gold, so the total stays
	/// equal to the sum over MateList.
	/// </summary>
	void selectItem( bool isChecked )
	{
		if( isChecked ) 
		{	
			if( CheckIcon.gameObject != null ) CheckIcon.enabled = true; 

			long idx = UIManager.StringTolong(this.gameObject.name);
			Constants.MateList.Add( idx );

            // Only the select branch enables the play button; deselecting leaves it enabled.
            UIManager.Remodel_playBtn.collider.enabled = true;

            Constants.StorngPrice += WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, Constants.getItem(idx).ItemIdx).Gold;
		}
		else
		{
            if (CheckIcon.gameObject != null) CheckIcon.enabled = false;

			long idx = UIManager.StringTolong(this.gameObject.name);
			
			Constants.MateList.Remove( idx );

            Constants.StorngPrice -= WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, Constants.getItem(idx).ItemIdx).Gold;
		}

        UIManager.itemStr.Price.text = Constants.StorngPrice.ToString();
	}
}
