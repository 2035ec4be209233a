/*
 * Click handler whose behaviour is chosen by the inspector string type, compared case-sensitively.
 * For every type except MOREGAME it first closes all three popup groups, and then the matching
 * branch opens one panel. Group 1 opens with a tab index for COIN, RUBY, Medal and SHOP, group 2
 * for CHAR, group 3 for ITEMSKILL and PET, and the short popup for LIFE. An unknown type leaves
 * all three groups closed.
 */
using UnityEngine;

public class RankCommonBtnCtrl : MonoBehaviour {

	public GameObject _AnchorPopGroup1; 
	public GameObject _AnchorPopGroup2; 
	public GameObject _AnchorPopGroup3; 
	
	public GameObject Rank;
    public string type = string.Empty;
	
	void OnClick()
    {
		if(type != "MOREGAME")
		{
			_AnchorPopGroup1.SetActive(false); 
			_AnchorPopGroup2.SetActive(false); 
			_AnchorPopGroup3.SetActive(false); 
		}
		
        if(type == "LIFE")
        {
            UIManager.PopUpMgr.ShortPopupObj.SetActive(true);
            ShortPopupMar.BuyShortype = 7;   
        }
        else if(type == "COIN")
        {
            _AnchorPopGroup1.SetActive(true);
            // The tab indices are COIN 1, RUBY 2, Medal 3 and SHOP 4.
            _AnchorPopGroup1.GetComponent<ShopPopBtnManager>().changeBtnBg(1);
        }
        else if(type == "RUBY")
        {
            _AnchorPopGroup1.SetActive(true);
            _AnchorPopGroup1.GetComponent<ShopPopBtnManager>().changeBtnBg(2);
        }
        else if(type == "Medal")
        {
            ShopPopBtnCtrl.tag = 1;
            _AnchorPopGroup1.SetActive(true);
            // Medal, CHAR, ITEMSKILL and PET also hide the Rank object, while COIN, RUBY, SHOP and
            // LIFE leave it shown.
            Rank.SetActive(false);
            _AnchorPopGroup1.GetComponent<ShopPopBtnManager>().changeBtnBg(3);
        }
        else if(type == "CHAR")
        {
            UIManager.help_type = UIManager.HELP_TYPE.HELP_CHARACTER;
            Rank.SetActive(false);
            _AnchorPopGroup2.SetActive(true);
        }
        else if(type == "SHOP")
        {
            _AnchorPopGroup1.SetActive(true);
            _AnchorPopGroup1.GetComponent<ShopPopBtnManager>().changeBtnBg(4);
        }
        else if(type == "ITEMSKILL")
        {
            _AnchorPopGroup3.SetActive(true);
            Rank.SetActive(false);
            UIManager.shopItemMgr.ItemInit();
        }
        else if(type == "PET")
        {
             _AnchorPopGroup3.SetActive(true);
            Rank.SetActive(false);
            UIManager.shopPetMgr.PetInit();
        }
        else if(type == "MOREGAME")
        {
            AliPay.Moregame();
        }
	}
}
