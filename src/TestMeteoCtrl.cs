/*
 * Meteor effect that spawns its explosion prefab once, after exploDelay seconds, and destroys
 * itself shortly afterwards. setObjectSize("back") shrinks the particles, the trail and the body
 * and shortens the delay.
 */
using UnityEngine;

public class TestMeteoCtrl : MonoBehaviour {
	public GameObject explosion;
	private float startTime;
	private float exploDelay = 0.5f; 
	private bool exploFlag;
	public GameObject meteoBody;
	
	
	// Use this for initialization
	void Start () {
		
		startTime = Time.time;
		// The lifetime uses exploDelay as it is when Start runs: 0.55 s by default, or 0.4 s if
		// setObjectSize("back") was called before Start.
		Destroy(this.gameObject, exploDelay + 0.05f);
	}

	public void setObjectSize(string type)
	{
		if(type == "back")
		{
			exploDelay = 0.35f;
			ParticleSystem[] particles = this.gameObject.GetComponentsInChildren<ParticleSystem>();
			foreach(ParticleSystem particle in particles)
			{
				// Start sizes become a quarter, while the trail and body become half.
				particle.startSize = particle.startSize * 1.0f/4.0f;
			}
			
			TrailRenderer trail = this.gameObject.GetComponentInChildren<TrailRenderer>();
			trail.startWidth = trail.startWidth * 1.0f/2.0f;
			trail.endWidth = trail.endWidth * 1.0f/2.0f;
			
			
			meteoBody.transform.localScale = meteoBody.transform.localScale * 1.0f/2.0f;
				
		}
	}
	
	void Update () {
		if(Time.time >= startTime + exploDelay  && !exploFlag)
		{
			exploFlag =true;
			Instantiate(explosion, this.transform.position, Quaternion.identity);
			
		}
	}
}
