/*
 * Groups the MonsterAirplaneCtrl children of one airplane object. Start collects them and
 * schedules the whole object's removal after 6.1 seconds. The private methods switch targeting and
 * firing on or off for all of them at once, playing the gatling sound when turning on.
 * DestoryObject also removes pName from GameManagerCtrl's spwanList.
 */
using UnityEngine;

public class MonsterAirplaneAiCtrl : MonoBehaviour {

	private MonsterAirplaneCtrl[] planeCtrls;
	public AudioClip gatlingFX;
	string pName = string.Empty;
	
	// Use this for initialization
	void Start () 
	{
		planeCtrls = GetComponentsInChildren<MonsterAirplaneCtrl>();
		Destroy(gameObject, 6.1f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void setOnFire(bool flag)
	{
		foreach(MonsterAirplaneCtrl planeCtrl in planeCtrls)
		{
			planeCtrl.onFire = flag;
		}
	}
	
	private void setTargetPossible()
	{
		Utils.Log(gameObject.name+" setTargetPossible !!");
		if(planeCtrls != null)
		{
			foreach(MonsterAirplaneCtrl planeCtrl in planeCtrls)
			{
				planeCtrl.setTargetPossible(true);
				planeCtrl.onFire = true;
				// The clip is played once per child plane.
				audio.PlayOneShot(gatlingFX, 1.0f);	
			}
		}
	}
	
	private void setTargetDisable()
	{
		if(planeCtrls != null)
		{
			foreach(MonsterAirplaneCtrl planeCtrl in planeCtrls)
			{
				planeCtrl.setTargetPossible(false);
				planeCtrl.onFire = false;
			}
		}
	}
	
	public void DestoryObject()
	{
		DestoryObject(0.0f);
	}
	
	public void DestoryObject(float time)
	{
		Destroy(gameObject, time);
		GameObject.Find("GameManager").GetComponent<GameManagerCtrl>().spwanList.Remove(pName);
	}
}
