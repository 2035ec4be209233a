/*
 * Opens and closes the options window: OnClick flips the static bOpen, shows or hides obj, makes
 * the blackout follow bOpen and reloads settings through UIManager.option. SetOpen stores the
 * negation of its argument.
 */
using UnityEngine;

public class OptionAtive : MonoBehaviour {
    public GameObject obj;
    public static bool bOpen = false;

    void Start()
    {

    }

    public bool GetOpen()
    {
        return bOpen;
    }

    public void SetOpen(bool b)
    {
        bOpen = !b;
    }

    void OnClick()
    {           
        bOpen = !bOpen;
        
        OptionWindow(bOpen);
        UIManager.option.OptionInit();
        SoundController.playSound(SoundController._SoundType.System_Click_1);
       
    }

    public void OptionWindow(bool b)
    {
        if(b)
        {
            obj.SetActive(b);            
        }
        else
        {
            obj.SetActive(b);
            
        }

        UIManager.PopUpMgr.BlackOut.gameObject.SetActive(bOpen);
    }

	void Update () {
	
	}
}
