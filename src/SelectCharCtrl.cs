/*
 * Quits the application on Escape, and tints character buttons so that only the chosen one is
 * gray.
 */
using UnityEngine;

public class SelectCharCtrl : MonoBehaviour {
    public GameObject[] charBtns;
    
    private Color gray = new Color(0.8f, 0.8f, 0.8f, 255f);
    private Color white = new Color(1f, 1f, 1f, 255f);
    
 
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
    /// <summary>
    /// type indexes charBtns directly and must be within the array bounds.
    /// </summary>
    public void resetBtnsColor(int type) {
        for (int i = 0; i < charBtns.Length; i++){
            charBtns[i].GetComponentInChildren<UISprite>().color = white;
        }
        charBtns[type].GetComponentInChildren<UISprite>().color = gray; 
    }
}
