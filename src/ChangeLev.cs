/*
 * Click handler for a level button. It shows certain tutorial panels at most once, using
 * PlayerPrefs flags. It then turns Levtype into Constants.NowLev and the static open flag, resets
 * the three SkipBuff values and the stage globals, and calls setAnchor(2) on MainManagerCtrl.
 */
using UnityEngine;

public class ChangeLev : MonoBehaviour {
		public int SenceType;
		public int Levtype;
		public static int open = 0;

		void OnClick () {	
                int Levtype = this.Levtype;
                // PlayerPrefs.GetInt returns 0 for a missing key, so this runs on the first click
                // ever. Storing 1 keeps it from running again.
                if (PlayerPrefs.GetInt("Tutorial3") == 0)
                {
                    PlayerPrefs.SetInt("Tutorial3", 1);
                    UIManager.TutorialMgr.stageTutorial.Tutorial3.gameObject.SetActive(true);
                    UIManager.TutorialMgr.stageTutorial.Tutorial2.gameObject.SetActive(false);
                }

                // Levtype 2 and Levtype 3 each have their own once-only flag, checked after the
                // general one.
                if (Levtype == 2 && PlayerPrefs.GetInt("Tutoria20") == 0)
                {
                    PlayerPrefs.SetInt("Tutoria20", 1);
                    UIManager.TutorialMgr.stageTutorial.Tutorial3.gameObject.SetActive(true);
                    UIManager.TutorialMgr.stageTutorial.Tutorial7.gameObject.SetActive(false);
                }
                if (Levtype == 3 && PlayerPrefs.GetInt("Tutoria24") == 0)
                {
                    PlayerPrefs.SetInt("Tutoria24", 1);
                    UIManager.TutorialMgr.stageTutorial.Tutorial14.gameObject.SetActive(true);
                }
                UIManager.TutorialMgr.stageTutorial.Tutorial13.gameObject.SetActive(false);

                // Levtype 5, 10, 15 and 20 open level 4, 9, 14 and 19 with open set to 1. Otherwise
                // NowLev is Levtype - 1. Only the local copy of Levtype is overwritten, so every click
                // takes the same branch.
                if (Levtype == 5)
                {
                    Levtype = 4;
                    open = 1;
                    Constants.NowLev = 4;
                }
                else if (Levtype == 10)
                {
                    Levtype = 9;
                    open = 1;
                    Constants.NowLev = 9;
                }
                else if (Levtype == 15)
                {
                    Levtype = 14;
                    open = 1;
                    Constants.NowLev = 14;
                }
                else if (Levtype == 20)
                {
                    Levtype = 19;
                    open = 1;
                    Constants.NowLev = 19;

                }
                
                else
                {
                    open = 0;
                    Constants.NowLev = Levtype - 1;
                }
               // Stage numbers come from SenceType, while NowLev comes from Levtype.
               Constants.stageNumber=SenceType;
               Constants.PrestageNumber = Constants.stageNumber;
               Constants.SkipBuff1 = 0;
               Constants.SkipBuff2 = 0;
               Constants.SkipBuff3 = 0;

               // stageNumber is reassigned from PrestageNumber, which equals it, so stageNumber
               // keeps the SenceType value. gameLevel is taken from PregameLevel.
               Constants.stageNumber = Constants.PrestageNumber;
                Constants.gameLevel = Constants.PregameLevel;
              // Find looks the object up by name on each click. If no object named MainManager
              // exists, this line throws a NullReferenceException.
              GameObject.Find("MainManager").GetComponent<MainManagerCtrl>().setAnchor(2);

           
		}
}
