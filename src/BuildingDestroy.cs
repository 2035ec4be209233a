/*
 * Plays a staged collapse. Every half second a coroutine shows the next dust object and plays the
 * next building's animation. After five steps it destroys the first five buildings and dusts,
 * shows changeBuilding, destroys the sixth building and removes the sixth dust three seconds after
 * showing it. Start also enables GroundShake on the rail.
 */
using UnityEngine;
using System.Collections;

public class BuildingDestroy : MonoBehaviour {

	public GameObject[] desroyBuilding,dustOBJ;
	public GameObject changeBuilding;
	public GameObject rail;
	private int buildingIdx = 0;

	// Use this for initialization
	void Start () {
		StartCoroutine(destroyBuilding());
		rail.GetComponent<GroundShake>().enabled = true;
		
	}

	IEnumerator destroyBuilding(){
		yield return new WaitForSeconds(0.5f);
		if(buildingIdx != 5){
			dustOBJ[buildingIdx].SetActive(true);
			// The clip name is "Building" plus the last character of the object's name, so an
			// object named House3 plays Building3.
			desroyBuilding[buildingIdx].animation.Play ("Building"+desroyBuilding[buildingIdx].name.Substring(desroyBuilding[buildingIdx].name.Length-1));
			buildingIdx++;
			StartCoroutine(destroyBuilding());
		}else{
			for(int a=0; a< 5; a++){
				Destroy(desroyBuilding[a]);
				Destroy (dustOBJ[a]);
			}
			changeBuilding.SetActive(true);
			Destroy(desroyBuilding[5]);
			dustOBJ[5].SetActive(true);
			Destroy(dustOBJ[5],3f);


		}

	}
}
