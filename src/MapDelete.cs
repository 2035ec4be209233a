/*
 * Keeps the transform of each Map-tagged collider entering this trigger, one field per exact name:
 * Low, Middle, Top, Mount, Wave or Cloud. A later entry with the same name replaces the earlier
 * one.
 */
using UnityEngine;

public class MapDelete : MonoBehaviour {
	
	public Transform low;
	public Transform middle;
	public Transform top;
	public Transform mount;
	public Transform cloud;
	public Transform wave;
	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Map") {
			if(other.name == "Low") {
				low = other.transform;
				
			}
			if(other.name == "Middle") {
				middle = other.transform;
			}
			if(other.name == "Top") {
				top = other.transform;
			}
			
			if(other.name == "Mount") {
				mount = other.transform;
			}
			
			if(other.name == "Wave") {
				wave = other.transform;
			}
			
			if(other.name == "Cloud") {
				cloud = other.transform;
			}			
		}
	}
}
