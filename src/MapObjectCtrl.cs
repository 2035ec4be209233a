/*
 * Randomizes which child props of a map piece appear, based on the loaded scene's name, and
 * switches their box colliders. Start collects the child MeshRenderers and calls switchRender
 * right away. switchRender either toggles renderers in scStage01 scenes, re-rolls tk2d sprite ids
 * through changeOBJ for objects named Top or Cloud in scStage04 scenes, or activates and
 * deactivates OBJ children against the range fields. onTrigger reuses the same renderer array, so
 * it must run after Start.
 */
using UnityEngine;

public class MapObjectCtrl : MonoBehaviour {
	public MeshRenderer[] myChildRender;
	public tk2dSprite[] city;
	/// <summary>
	/// Random.Range(int, int) excludes its upper bound, so with the defaults 0, 2 and 1 each roll
	/// is 0 or 1 and an OBJ child stays active half the time.
	/// </summary>
	public int rangeMin;
	public int rangeMax = 2;
	public int rangeAnswer = 1;

	void Start () {
		// Replaces any array set in the Inspector. The loops in changeOBJ and switchRender stop at
		// the first renderer named Wave... or MyPosition..., so entries after it are never
		// changed.
		myChildRender = gameObject.GetComponentsInChildren<MeshRenderer>();
		switchRender();
	}

	public void changeOBJ(){
#region 랜덤 OBJ용
		for (int i = 0; i < myChildRender.Length; i++)
		{
			if(myChildRender[i].name.StartsWith("Wave")|| myChildRender[i].name.StartsWith("MyPosition")){
				break;
			}
			if(myChildRender[i].name.Equals("OBJ_CH")){
				// Range(0,5) gives 0 to 4, so OBJ_CH takes city[0]'s sprite one time in five and
				// city[1]'s otherwise.
				int randomsprite = Random.Range(0,5);
				if(randomsprite == 0){
					myChildRender[i].GetComponent<tk2dSprite>().spriteId = city[0].spriteId;
				}else{
					myChildRender[i].GetComponent<tk2dSprite>().spriteId = city[1].spriteId;
				}
			}else if(myChildRender[i].name.Equals("OBJ_CO")){
				// Values 0 to 3 index city directly, so city needs at least four entries.
				int randomsprite = Random.Range(0,4);
				myChildRender[i].GetComponent<tk2dSprite>().spriteId = city[randomsprite].spriteId;
			}
		}
#endregion
	}

	//MeshRender 껐다켰다하기
	public void switchRender(){
		if(Application.loadedLevelName.StartsWith("scStage01")){
#region 일반스테이지
			for (int i = 0; i < myChildRender.Length; i++)
			{
				if(myChildRender[i].name.StartsWith("Wave")|| myChildRender[i].name.StartsWith("MyPosition")){
					break;
				}

				if(myChildRender[i].name != "Low" && myChildRender[i].name != "Middle"){
					if(Random.Range(0,2) == 1){
						myChildRender[i].enabled = true;
					}else{
						myChildRender[i].enabled = false;
					}
				}
			}
#endregion
		}else{
			if(Application.loadedLevelName.StartsWith("scStage04")){
				if(gameObject.name.Equals("Top") || gameObject.name.Equals("Cloud")){
					changeOBJ();
				}else{
					for (int i = 0; i < myChildRender.Length; i++)
					{ 
						if(myChildRender[i].name.StartsWith("Wave")|| myChildRender[i].name.StartsWith("MyPosition")){
							break;
						}

						if(myChildRender[i].name.StartsWith("OBJ")){
							if(myChildRender[i].name.EndsWith("A") || myChildRender[i].name.EndsWith("B")){
								if(Random.Range(rangeMin, rangeMax) >= rangeAnswer){
									myChildRender[i].gameObject.SetActive(true);
								}else{
									myChildRender[i].gameObject.SetActive(false);
								}
							}else{
								if(Random.Range(rangeMin, rangeMax) >= rangeAnswer){
									myChildRender[i].gameObject.SetActive(true);
								}else{
									myChildRender[i].gameObject.SetActive(false);
								}
							}
						}
					}
				}
			}else{
				#region 이벤트용 OBJ
				for (int i = 0; i < myChildRender.Length; i++)
				{ 
					if(myChildRender[i].name.StartsWith("Wave")|| myChildRender[i].name.StartsWith("MyPosition")){
						break;
					}
					if(myChildRender[i].name.StartsWith("OBJ")){
						if(myChildRender[i].name.EndsWith("A") || myChildRender[i].name.EndsWith("B")){
							if(Random.Range(rangeMin, rangeMax) >= rangeAnswer){
								myChildRender[i].gameObject.SetActive(true);
							}else{
								myChildRender[i].gameObject.SetActive(false);
							}
						}else{
							if(Random.Range(rangeMin, rangeMax) >= rangeAnswer){
								myChildRender[i].gameObject.SetActive(true);
							}else{
								myChildRender[i].gameObject.SetActive(false);
							}
						}
					}
				}
				#endregion
			}
		}
	}

	public void onTrigger(bool enable){
		for (int i = 0; i < myChildRender.Length; i++)
		{
			if(Application.loadedLevelName.Equals("scStage04")){
				if(!myChildRender[i].tag.Equals("Map")){
					// Each renderer's object needs a BoxCollider. Children tagged Map are switched
					// off whatever enable says.
					myChildRender[i].GetComponent<BoxCollider>().enabled = enable;
				}else{
					myChildRender[i].GetComponent<BoxCollider>().enabled = false;
				}
			}
			// Runs on every stage other than stage 04, where the block above has already set
			// each collider.
			else if(myChildRender[i].name != "Low"){
				myChildRender[i].GetComponent<BoxCollider>().enabled = enable;
			}
		}
	}
}//class
