/*
 * A Unity component with two modes chosen by type. When type is false, the object gets an upward
 * push at spawn, falls under gravity, and fades its shadow for 0.8 seconds after spawning and
 * after each landing. When type is true, it follows motherOBJ every frame.
 */
using UnityEngine;

public class MonsterRumbleLand : MonoBehaviour
{
  float fadeEndTime;
  bool timeflag;
  public tk2dSprite shadowOBJ;
  public Transform motherOBJ;
  Vector3 movingOBJ;
  public bool type;
  float fadeTime = 0.8f;

	void Start () 
	{
      if (!type)
      {
          // Vector3.up * 0.8 * 100 gives a force of (0, 80, 0).
          gameObject.GetComponent<Rigidbody>().AddForce((Vector3.up*0.8f)*100f);
          gameObject.GetComponent<Rigidbody>().useGravity = true;
      }
	}
	
	
	void Update () 
	{
      if (!type)
      {
          // timeflag starts false, so the first frame opens a fade window at once, before any
          // landing; OnCollisionEnter clears it to open a new window.
          if (!timeflag)
          {
              fadeEndTime = Time.time + fadeTime;
              timeflag = true;
          }
          if (timeflag && fadeEndTime >= Time.time)
          {
              // This removes 0.1 alpha per frame rather than per second, so at 60 frames per
              // second a full alpha of 1 reaches 0 after about 10 frames.
              shadowOBJ.color -= new Color(0f,0f,0f,0.1f);
          }
      }
      else
      {
          movingOBJ = motherOBJ.position;
          transform.position = movingOBJ;
      }

	}


    void OnCollisionEnter(Collision collision) {


        // Only a collider whose GameObject is named "Land" counts. It restores a fully opaque
        // white shadow and clears timeflag, so the next Update restarts the 0.8 second fade.
        if (collision.collider.name == "Land")
        {
            shadowOBJ.color = new Color(1f,1f,1f,1f);
            
            timeflag = false;
            
        }

    
    }
}
