/*
 * Runs the options window, where touch effect, music and vibration each have On and Off buttons,
 * an Open indicator whose active state is the current value, and an integer code in
 * Constants.Option. Button handlers update the code and indicator at once, and music also starts
 * or stops the BGM right away. Nothing is written to PlayerPrefs until Save or Reset. OptionInit
 * reloads the codes from PlayerPrefs and rebuilds the indicators; OptionAtive.OnClick calls it
 * through UIManager.option.
 */
using UnityEngine;

public class Option : MonoBehaviour {

    public GameObject VibeOn;
    public GameObject VibeOff;

    public UISprite VibeOnSprite; //진동 버튼 On 이미지
    public UISprite VibeOffSprite; //진동 버튼 Off 이미지

    public UISprite VibeOnFont; //진동 버튼 On 폰트이미지
    public UISprite VibeOffFont; //진동 버튼 Off 이미지

    public GameObject MusicOn;
    public GameObject MusicOff;

    public UISprite MusicOnSprite; //음악 버튼 On 이미지
    public UISprite MusicOffSprite; //음악 버튼 Off 이미지

    public UISprite MusicOnFont; //음악 버튼 On 폰트이미지
    public UISprite MusicOffFont; //음악 버튼 Off 이미지


    public GameObject EffectOn;
    public GameObject EffectOff;

    public UISprite EffectOnSprite; //효과음 버튼 On 이미지
    public UISprite EffectOffSprite; //효과음 버튼 Off 이미지

    public UISprite EffectOnFont; //효과음 버튼 On 폰트이미지
    public UISprite EffectOffFont; //효과음 버튼 Off 이미지


    public GameObject ResetBtn; //초기화 버튼
    public GameObject SaveBtn; // 버튼

    public UILabel IdLabel; //ID 출력
    public OptionAtive OptionAtc;

    bool bClickSound;
    bool saveAlrim; //alram 닫기 체크
    /// <summary>
    /// Set by the music Off button, so that the next OptionInit that finds music on restarts the
    /// main BGM.
    /// </summary>
    bool bBgm;

    /// <summary>
    /// Open1, Open2 and Open3 are the indicators for effect, music and vibration; the On buttons
    /// read their activeSelf back as the current state.
    /// </summary>
    public GameObject Open1;
    public GameObject Open2;
    public GameObject Open3;

    /// <summary>
    /// Stored option codes: effect 5/6, music 3/4, vibration 1/2, each as on/off; these are what
    /// PlayerPrefs and Constants.Option hold.
    /// </summary>
    const int TouchEffectOn = 5;
    const int TouchEffectOff = 6;
    const int BgmOn = 3;
    const int BgmOff = 4;
    const int VibrationOn = 1;
    const int VibrationOff = 2;

    string[] BtnName = { "btn_on", "btn_off"}; //이미지파일 배열
    string[] FontName = { "font_35", "font_34", "font_57", "font_58" }; //이미지파일 배열

    void Start() {

        UIEventListener.Get(VibeOn).onClick += BtnEvent_VibeOn;
        UIEventListener.Get(VibeOff).onClick += BtnEvent_VibeOff;

        UIEventListener.Get(MusicOn).onClick += BtnEvent_MusicOn;
        UIEventListener.Get(MusicOff).onClick += BtnEvent_MusicOff;

        UIEventListener.Get(EffectOn).onClick += BtnEvent_EffectOn;  
        UIEventListener.Get(EffectOff).onClick += BtnEvent_EffectOff;

        UIEventListener.Get(ResetBtn).onClick += BtnEvent_Reset;
        UIEventListener.Get(SaveBtn).onClick += BtnEvent_Save;

        OptionInit();
    }

    /// <summary>
    /// Shows text 14005 in a popup whose confirm action is LogOut.
    /// </summary>
    void BtnEvent_LogOut(GameObject obj)
    {
       
        string message = WildShotConstController.getText(14005);
        
        UIManager.MessgePopUp(0, message, new System.Action(LogOut), null);
    }

    /// <summary>
    /// Both branches delete every PlayerPrefs key, saved options included, and then ask the
    /// application to quit.
    /// </summary>
    void LogOut()
    {
        if (PlayerPrefs.HasKey("GuestId"))
        {
            PlayerPrefs.DeleteAll();
            Application.Quit();
        }
        else
        {
            PlayerPrefs.DeleteAll();
            Application.Quit();
        }
        OptionAtc.OptionWindow(false);
    }

    
    void BtnEvent_Customer(GameObject obj)
    {
        if (SystemInfo.deviceType != DeviceType.Desktop)
        {
        }
    }

    /// <summary>
    /// Confirming runs Constants.userDelete; cancelling goes to DropOutCancel, which hides the
    /// blackout and reopens the window.
    /// </summary>
    void BtnEvent_DropOut(GameObject obj)
    {
        string message = string.Format(WildShotConstController.getText(14006));
        UIManager.MessgePopUp(0, message , new System.Action(Constants.userDelete), new System.Action(DropOutCancel));
       
    }

    void DropOutCancel()
    {
        UIManager.PopUpMgr.BlackOut.gameObject.SetActive(false);
        OptionAtc.OptionWindow(true);
    }
   
    /// <summary>
    /// Closes the window and blackout. SetOpen(GetOpen()) then flips OptionAtive's shared bOpen:
    /// true while open becomes false, so the next OnClick opens the window again. The three codes
    /// are then written and flushed with PlayerPrefs.Save.
    /// </summary>
    void BtnEvent_Save(GameObject obj)
    {
        SoundController.playSound(SoundController._SoundType.System_Click_1);
        gameObject.SetActive(false); //Option창 닫기
       
        UIManager.PopUpMgr.BlackOut.gameObject.SetActive(false);
        OptionAtc.SetOpen(OptionAtc.GetOpen());
        PlayerPrefs.SetInt("optionEffect", Constants.Option.EffectOn_Off);
        PlayerPrefs.SetInt("optionMusic", Constants.Option.MusicOn_Off);
        PlayerPrefs.SetInt("optionVibe", Constants.Option.VibeOn_Off);
        PlayerPrefs.Save();

        BGMController.Instance.PlayBGM(SoundController._SoundType.WildShot_Main_UI_Loop);
    }

    void BtnEvent_Reset(GameObject obj)
    {
        SoundController.playSound(SoundController._SoundType.System_Click_1);
        OptionReset();
    }

    /// <summary>
    /// Turns all three settings on, writes them plus optionInit = 1 to PlayerPrefs and restarts the
    /// main UI BGM; the window stays open.
    /// </summary>
    public void OptionReset()
    {
        Open1.SetActive(true);
        Open2.SetActive(true);
        Open3.SetActive(true);

        Constants.Option.EffectOn_Off = TouchEffectOn;
        Constants.Option.MusicOn_Off = BgmOn;
        Constants.Option.VibeOn_Off = VibrationOn;
        PlayerPrefs.SetInt("optionEffect", Constants.Option.EffectOn_Off);
        PlayerPrefs.SetInt("optionMusic", Constants.Option.MusicOn_Off);
        PlayerPrefs.SetInt("optionVibe", Constants.Option.VibeOn_Off);
        PlayerPrefs.SetInt("optionInit", 1);

        BGMController.Instance.PlayBGM(SoundController._SoundType.WildShot_Main_UI_Loop);
    }
    
    /// <summary>
    /// Option 창 스크립트
    /// </summary>
    public void OptionInit()
    {
        bClickSound = false;

        // The current Constants.Option values serve as defaults when a key has never been saved.
        Constants.Option.EffectOn_Off = PlayerPrefs.GetInt("optionEffect", Constants.Option.EffectOn_Off);
        Constants.Option.MusicOn_Off = PlayerPrefs.GetInt("optionMusic", Constants.Option.MusicOn_Off);
        Constants.Option.VibeOn_Off = PlayerPrefs.GetInt("optionVibe", Constants.Option.VibeOn_Off);
        
        // The indicator checks re-read PlayerPrefs with the just-loaded values as defaults, so
        // they agree with Constants.Option.
        if (PlayerPrefs.GetInt("optionEffect", Constants.Option.EffectOn_Off) == TouchEffectOn)
        {
            Open1.SetActive(true);
        }
        else
        {
            Open1.SetActive(false);
        }

        if (PlayerPrefs.GetInt("optionMusic", Constants.Option.MusicOn_Off) == BgmOn)
        {
            Open2.SetActive(true);

            // The BGM restarts here only if the music Off button ran since the last init; bBgm is
            // cleared either way.
            if (bBgm)
            {
                BGMController.Instance.PlayBGM(SoundController._SoundType.WildShot_Main_UI_Loop);
            }
            bBgm = false;
        }
        else
        {
            Open2.SetActive(false);
            BGMController.Instance.StopBGM();
        }

        if (PlayerPrefs.GetInt("optionVibe", Constants.Option.VibeOn_Off) == VibrationOn)
        {
            Open3.SetActive(true);
        }
        else
        {
            Open3.SetActive(false);
        }        
    }
    /// <summary>
    /// Toggles on Open1: off becomes code 5 with the indicator shown, and on becomes 6 with it
    /// hidden. Only the turning-on path sets bClickSound.
    /// </summary>
    void BtnEvent_EffectOn(GameObject obj)
    {        
        if (!Open1.activeSelf)
        {
            bClickSound = true;
            Constants.Option.EffectOn_Off = TouchEffectOn;
            Open1.SetActive(true);
        }
        else
        {            
            Constants.Option.EffectOn_Off = TouchEffectOff;
            Open1.SetActive(false);
        }
        // Either path ends in ChangeImg with isOn true, so the on-style fonts are set whichever
        // way the toggle went.
        ChangeImg(EffectOnSprite, EffectOffSprite, EffectOnFont, EffectOffFont, true);
    }

    /// <summary>
    /// Sets off and turns the Open1 indicator off.
    /// </summary>
    void BtnEvent_EffectOff(GameObject obj)
    {
        bClickSound = true;        
        Constants.Option.EffectOn_Off = TouchEffectOff;        
        ChangeImg(EffectOffSprite, EffectOnSprite,  EffectOnFont,  EffectOffFont, false);
        Open1.SetActive(false);
    }

    /// <summary>
    /// Toggles on Open2 like the effect button and starts or stops the BGM at once; it does not
    /// call ChangeImg.
    /// </summary>
    void BtnEvent_MusicOn(GameObject obj)
    {
        bClickSound = true;        

        if (!Open2.activeSelf)
        {
            BGMController.Instance.PlayBGM(SoundController._SoundType.WildShot_Main_UI_Loop);
            Constants.Option.MusicOn_Off = BgmOn;
            Open2.SetActive(true);
        }
        else
        {
            Constants.Option.MusicOn_Off = BgmOff;
            BGMController.Instance.StopBGM();
            Open2.SetActive(false);
            print("123123213123213213211342");
        }   
    }
    void BtnEvent_MusicOff(GameObject obj)
    {
        bClickSound = true;
        Constants.Option.MusicOn_Off = BgmOff;
        ChangeImg(MusicOffSprite, MusicOnSprite, MusicOnFont, MusicOffFont, false);
        BGMController.Instance.StopBGM();
        Open2.SetActive(false);
        bBgm = true;
    }
    /// <summary>
    /// Toggles on Open3; turning vibration on also vibrates the device once.
    /// </summary>
    void BtnEvent_VibeOn(GameObject obj)
    {
        bClickSound = true;
            
        if (!Open3.activeSelf)
        {
            Constants.Option.VibeOn_Off = VibrationOn;
            Handheld.Vibrate();
            Open3.SetActive(true);
        }
        else 
        {            
            Constants.Option.VibeOn_Off = VibrationOff;
            Open3.SetActive(false);
            bClickSound = true;
        }
        ChangeImg(VibeOnSprite, VibeOffSprite, VibeOnFont, VibeOffFont, true);
    }
    /// <summary>
    /// Sets code 2, hides Open3 and switches the images to the off fonts.
    /// </summary>
    void BtnEvent_VibeOff(GameObject obj)
    {
        bClickSound = true;
        Constants.Option.VibeOn_Off = VibrationOff;
        ChangeImg(VibeOffSprite, VibeOnSprite,  VibeOnFont,  VibeOffFont, false);
        Open3.SetActive(false);
    }

    /// <summary>
    /// Gives _on the btn_on sprite and _off the btn_off sprite. isOn picks font_35/font_34 when true
    /// and font_57/font_58 when false.
    /// </summary>
    void ChangeImg(UISprite _on, UISprite _off, UISprite _fonton, UISprite _fontoff, bool isOn)
    {
        // Clicks sound only after bClickSound is set. OptionInit clears it.
        if(bClickSound)
        {
            SoundController.playSound(SoundController._SoundType.System_Click_1);
        }

        for (int i = 0; i < 2; i++)
        {
            if (i % 2 == 0)
            {
                _on.spriteName = BtnName[i];
            }
            else
            {
                _off.spriteName = BtnName[i];
            }
        }
        if (isOn)
        {
            _fonton.spriteName = FontName[0];
            _fontoff.spriteName = FontName[1];
        }
        else
        {
            _fonton.spriteName = FontName[2];
            _fontoff.spriteName = FontName[3];
        }
        // MakePixelPerfect resizes both font sprites to their newly assigned images.
        NGUITools.MakePixelPerfect(_fonton.transform);
        NGUITools.MakePixelPerfect(_fontoff.transform);
    }
}
