/*
 * Holds references to a character sprite and a name label; changeCharImage has an empty body and
 * changes neither.
 */
using UnityEngine;

public class RankCharImageCtrl : MonoBehaviour {

	public UISprite charSprite;
	public UILabel charName;
	
    public void changeCharImage()
    {
	}
}
