/*
 * Shuttles a wagon between two local points with iTween and carries the player on it. Half a
 * second after start it finds the player, the two limit markers and, if present, the pet, then
 * parents them to the wagon so they ride along. resetWagon undoes this: it restores the markers to
 * their saved positions, sends the wagon to a third point, fades its sprites and destroys it after
 * three seconds. When gmC.testFlag is set, the wagon goes to the third point instead of shuttling.
 */
using UnityEngine;
using System.Collections;

public class WagonMoveCtrl : MonoBehaviour {

	public GameMgrChangeCtrl gmC;

	public Transform limiteR,limiteL;
	public Transform[] movepoint;
	public Transform wagon;
	private bool moveFlag;

	public Transform player,playerMovePositionL,playerMovePositionR;
	public Transform pet;
	private Vector3 resetPositionL,resetPositionR;
	public tk2dSprite[] mysprite;
	private bool deleteFlag;
	private Color mycolor;

	void Start () {
		// Every sprite gets the color read from the first one, so during the fade they all share
		// that one tint.
		mycolor = mysprite[0].color;
		StartCoroutine(playerScan());
		move();
	}

	// Update is called once per frame
	void Update () {
		if(deleteFlag){
			// Alpha drops by 0.05 per frame, so the sprites are fully transparent after 20 frames,
			// and it keeps falling until the object is destroyed.
			mycolor.a -= 0.05f;
			foreach(tk2dSprite s in mysprite){
				s.color = mycolor;
			}

		}
	}

	IEnumerator playerScan(){
		// resetWagon uses the fields set here, so it can only work after this lookup has finished.
		yield return new WaitForSeconds(0.5f);
		player = GameObject.Find("Player").transform;
		playerMovePositionL = GameObject.Find("LimitPosition_Left").transform;
		playerMovePositionR = GameObject.Find("LimitPosition_Right").transform;
		// The markers' starting positions are saved so that resetWagon can put them back.
		resetPositionL = playerMovePositionL.position;
		resetPositionR = playerMovePositionR.position;
		// PetSystem switches itself off when no pet is equipped, and is then not found.
		GameObject petSystem = GameObject.Find ("PetSystem");
		if(petSystem != null) pet = petSystem.transform;
		playerRide();
	}
	void playerRide(){
		// Moving the limit markers onto the wagon's limits and parenting them there makes the
		// player's allowed range travel with the wagon.
		playerMovePositionL.position = limiteL.position;
		playerMovePositionR.position = limiteR.position;
		playerMovePositionL.parent = limiteL;
		playerMovePositionR.parent = limiteR;
		player.parent =wagon;
		if(pet != null)pet.parent =wagon;

	}
	void playerOut(){
		
	}
	void move(){
		Hashtable table = new Hashtable();

		// Each call flips moveFlag and names move as the oncomplete callback, so the wagon keeps
		// alternating between movepoint[0] and movepoint[1]. The first leg goes to movepoint[0].
		if(!gmC.testFlag){
			if(!moveFlag){
				table.Add("position", movepoint[0]);
				table.Add("speed", 0.1f);
				moveFlag = true;
			}else{
				table.Add("position", movepoint[1]);
				table.Add("speed", 0.1f);
				moveFlag = false;
			}
			table.Add("islocal",true);
			table.Add("easetype" ,iTween.EaseType.linear);
			table.Add("oncomplete","move");
			iTween.MoveTo(gameObject, table);
		}else{
			// In test mode there is no callback, so the wagon makes a single move to movepoint[2]
			// and stops.
			table.Add("position", movepoint[2]);
			table.Add("speed", 0.05f);
			table.Add("islocal",true);
			table.Add("easetype" ,iTween.EaseType.linear);
			iTween.MoveTo(gameObject, table);
		}


	}
	public void resetWagon(){
		// Unparenting the player and pet first means they are not destroyed along with the wagon
		// three seconds later.
		player.parent = null;
		if(pet != null) pet.parent = null;
		deleteFlag = true;
		playerMovePositionL.parent = null;
		playerMovePositionR.parent = null;
		playerMovePositionL.position = resetPositionL;
		playerMovePositionR.position = resetPositionR;
		Hashtable table = new Hashtable();
		table.Add("position", movepoint[2]);
		table.Add("speed", 0.5f);
		table.Add("islocal",true);
		table.Add("easetype" ,iTween.EaseType.linear);
		iTween.MoveTo(gameObject, table);
		Destroy(gameObject,3f);
	}
}
