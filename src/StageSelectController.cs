/*
 * Steps the stage and level selection through 1 to 4 with wrap-around and shows the result in
 * sprites and labels. StageSelect sets the button role: 0 and 1 move the stage back or forward,
 * and 2 and 3 do the same for the level. After every click the result is written to Constants and
 * saved as the values that normal mode restores.
 */
using UnityEngine;

public class StageSelectController : MonoBehaviour {

	public int StageSelect;
	
	
	public UISprite Stage;
	public UILabel StageName;
	public UISprite StageLev;
	/// <summary>
	/// Static, so every arrow button shares one selection, and it persists between clicks. Both
	/// indexes stay within 1 to 4.
	/// </summary>
	private static int iIndex = 1;
	private static int iIndexLev = 1;
	
	void OnClick() 
	{
		SoundController.playSound( SoundController._SoundType.System_Click_1 );
		switch( StageSelect )
		{
		case 0:
			iIndex--;
			if(iIndex < 1) 
			{ 
				// Wraps around: stepping back from 1 gives 4, and stepping forward from 4 gives 1.
				iIndex = 4;
			}
		break;
		case 1:
			iIndex++;
			if(iIndex > 4) 
			{ 
				iIndex = 1;
			}
		break;
		case 2:
			iIndexLev--;
			if(iIndexLev < 1) 
			{ 
				iIndexLev = 4;
			}
		break;
		case 3:
			iIndexLev++;
			if(iIndexLev > 4) 
			{ 
				iIndexLev = 1;
			}
		break;
		}
		// Indexes are 1-based, so stage 1 reads array element 0.
		this.Stage.spriteName = UIManager.StageSpriteNames[iIndex - 1];
		Constants.SELECTED_STAGE_NAME = UIManager.StageNames [iIndex - 1];
		StageLev.spriteName = UIManager.StageLevSprite[iIndexLev-1];
		NGUITools.MakePixelPerfect( StageLev.transform );
		
		Constants.gameLevel = iIndexLev;
		Constants.stageNumber = iIndex;
		
		Constants.PrestageNumber = Constants.stageNumber;
		Constants.PregameLevel = Constants.gameLevel;
			// The text ID is 14044 plus the stage number, so stage 2 reads text 14046.
			StageName.text = string.Format(WildShotConstController.getText((ushort)(14044 + Constants.stageNumber)));
		
	}
	
	void Start () {
		
	}
	
}
