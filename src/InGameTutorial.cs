/*
 * Clicking this object pauses play for the tutorial through pauseCon and shows the Toturial10
 * sprite; clicking that sprite stops the tutorial and hides it again. Start must run first to hook
 * up both clicks.
 */
using UnityEngine;

public class InGameTutorial : MonoBehaviour 
{

    public UISprite Toturial10;

    public UISprite Toturial11;

    public PauseController pauseCon;

	// Use this for initialization
	void Start ()
    {
        UIEventListener.Get(gameObject).onClick += Btn_TutorialStart;
        UIEventListener.Get(Toturial10.gameObject).onClick += Btn_TutorialEnd;
	}

    void Btn_TutorialStart(GameObject obj)
    {
        pauseCon.gameTutorialPlay();

        Toturial10.gameObject.SetActive(true);
    }

    void Btn_TutorialEnd(GameObject obj)
    {
        pauseCon.gameTutorialStop();

        Toturial10.gameObject.SetActive(false);

    }
}
