using UnityEngine;

/// <summary>
/// Create on 2014/11/24
/// Text 단위로 잘라내어 보여주는 기능
/// </summary>
public class CutTextToMessage : MonoBehaviour {
	
	/// <summary>
	/// The string.
	/// </summary>
	private GameObject String;
	/// <summary>
	/// The text.
	/// </summary>
	private string[] Text;
	/// <summary>
	/// The text char.
	/// </summary>
	private char[] TextChar;
	/// <summary>
	/// The stage.
	/// </summary>
	public int stage;
	/// <summary>
	/// The delimiter.
	/// </summary>
	private char[] Delimiter = new char[1]{'/'};
	/// <summary>
	/// The text out flag.
	/// </summary>
	bool TextOutFlag;
	/// <summary>
	/// The i.
	/// </summary>
	public int i;
	

	// Use this for initialization
	void Start () {

		
	}
	
	// Update is called once per frame
	void Update () {
		StringCut();
		
		// Text[1] must parse as a float or this throws every frame. Because the test below is
		// always true, one letter is added per frame regardless of it.
		float TextDelay = float.Parse(@Text[1]);

		
		if(Time.time <= Time.time + TextDelay) 
		{
			if (TextOutFlag == false)
			{
				TextOutFlag = true;
			}
		}
		

		TextArrayMove();
	}
	
	void StringCut(){
		// Split on '/' runs again every frame; entry stage must contain at least one '/' so
		// Text[1] exists.
		Text = gameObject.GetComponent<TalkBossMopMessage>().Vallue[stage].Split(Delimiter);
		
		TextChar = Text[0].ToCharArray();
		
	}
		void TextArrayMove(){
			
			// i is never reset here, so the text is shown once; a new message needs i and the mesh
			// text cleared.
			if (TextOutFlag && i < TextChar.Length) {
				gameObject.GetComponent<tk2dTextMesh>().text += @TextChar[i];
				gameObject.GetComponent<tk2dTextMesh> ().Commit ();
				i++;
				TextOutFlag = false;
				
			}
		}
}
