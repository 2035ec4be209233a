/*
 * Switches between the strengthen and remodel tabs. changeBtnBg first resets both tabs to their
 * unselected sprites and hides both panels, so only the chosen tab ends up marked. It then shows
 * that tab's panel, sets Constants.str_reModel to 0 or 1, and runs the matching init. Progress
 * shows only for strengthen.
 */
using UnityEngine;

public class ShopStr_Remodel : MonoBehaviour
{
	public string type = string.Empty;	
	
	public UISprite bgSprite01;
	public UISprite bgSprite02;
	public UISprite bgSprite03;
	
	public GameObject panel_Strong;
	public GameObject panel_Remodel;
	
	void OnClick()
	{
		changeBtnBg( type );
    }
	
	public void changeBtnBg( string _str )
	{
		bgSprite01.GetComponent<UISprite>().spriteName = "btn_tab_select";
		bgSprite02.GetComponent<UISprite>().spriteName = "btn_tab_select";
		bgSprite03.GetComponent<UISprite>().spriteName = "font_44";
		
		panel_Strong.SetActive( false );
		panel_Remodel.SetActive( false );
		
		// The blackout is turned on before the switch, so any other string leaves both panels
		// hidden with the blackout showing.
		UIManager.PopUpMgr.BlackOut.gameObject.SetActive( true );
		
		switch( _str )
		{
			case "Strong":
				bgSprite01.GetComponent<UISprite>().spriteName = "btn_tab_normal";
				panel_Strong.SetActive( true );
				bgSprite03.GetComponent<UISprite>().spriteName = "font_44";
				Constants.str_reModel = 0;	
				UIManager.itemStr.ItemStrongInit();
                // Only the strengthen tab re-enables the play button; the remodel tab leaves its
                // collider as it was.
                UIManager.Remodel_playBtn.collider.enabled = true;
                this.gameObject.SetActive(true);
                UIManager.Progress.gameObject.SetActive(true);
				break;
			
			case "Remodel":
				bgSprite02.GetComponent<UISprite>().spriteName = "btn_tab_normal";
				panel_Remodel.SetActive( true );
				bgSprite03.GetComponent<UISprite>().spriteName = "font_51";
				Constants.str_reModel = 1;	
				UIManager.itemRe.ItemRemodelInit();
                UIManager.Progress.gameObject.SetActive(false);
				break;
		}
	}
	
	void Start () {
	}
	
	void Update () 
	{
	}
}
