/*
 * Moves a thrown object from its spawn point to the scene object AimPos in 0.1 seconds, plays a
 * random sound from soundFX and destroys the object after 0.4 seconds. In mode 1 it follows a
 * two-point iTween path through a randomly shifted midpoint and spins every frame. In mode 2 it
 * turns once to face the target and flies straight. Any other mode leaves the object in place
 * until it is destroyed.
 */
using UnityEngine;

public class ShurikenCtrl : MonoBehaviour
{
    public GameObject body;
    public AudioClip[] soundFX;
    public GameObject gizmo;

    private Transform aimPos;

    public int mode = 1;    //  <== default mode is 1

	// Use this for initialization
	void Start ()
    {
        aimPos = GameObject.Find("AimPos").transform;
        
        if (mode == 1)
        {
            Vector3[] path = new Vector3[2];

            path[0] = getPathPoint(transform.position, aimPos.position);

            //Gizmo
            Object.Destroy(Object.Instantiate(gizmo, path[0], Quaternion.identity), 1f);

            // The second waypoint is the aim position itself, so the path ends exactly on the
            // target.
            path[1].Set(aimPos.position.x, aimPos.position.y, aimPos.position.z);

            iTween.MoveTo(this.gameObject, iTween.Hash("path", path, "time", 0.1f, "easetype", iTween.EaseType.linear));
        }
        else if (mode == 2)
        {
            float angle = getAngle(transform.position.x, transform.position.y, aimPos.position.x, aimPos.position.y);
            gameObject.transform.rotation = Quaternion.Euler(0, 0, -angle);
            iTween.MoveTo(this.gameObject, iTween.Hash("position", aimPos.position, "time", 0.1f, "easetype", iTween.EaseType.linear));
        }
        Object.Destroy(gameObject, 0.4f);

        playSoundFX();
	}
	
	// Update is called once per frame
	void Update ()
    {
	    if (mode == 1)
        {
            // Spins at 1000 degrees per second around the z axis.
            transform.Rotate(Vector3.forward * Time.deltaTime * 1000);
        }
	}

    void playSoundFX()
    {
        this.audio.PlayOneShot(soundFX[Random.Range(0, soundFX.Length)], 1f);
    }

    /// <summary>
    /// Shifts the midpoint by random tenths. Because the int Random.Range excludes its upper bound,
    /// x moves by -0.3 to 0.2 and y by -0.2 to 0.1. For example, from (0, 0) to (1, 2) with draws
    /// of -3 and 1, the result is (0.2, 1.1).
    /// </summary>
    private Vector3 getPathPoint(Vector3 fromP, Vector3 toP)
    {
        Vector3 midPoint = (fromP + toP) / 2;
        Vector3 pathPoint = midPoint;

        pathPoint.x = midPoint.x + (0.1f * Random.Range(-3, 3));
        pathPoint.y = midPoint.y + (0.1f * Random.Range(-2, 2));

        return pathPoint;
    }

    //시작 위치와 끝 위치를 매개변수로 받는다.
    float getAngle(float aX, float aY, float bX, float bY)
    {
        //아래 Atan2 함수는 라디안 값을 리턴하기 때문에
        //180/Mathf.PI를 이용해서 360도 값으로 바꿔 준다.
        //(라디안을 각도로 바꾸는 공식이다.)

        float dx = bX - aX;
        float dy = bY - aY;

        // Atan2(dx, dy) measures the angle from +y clockwise toward +x. A target straight up gives
        // 0 and one straight right gives 90, which Start negates into a clockwise z rotation.
        float rad = Mathf.Atan2(dx, dy);
        return rad * 180 / Mathf.PI;
    }
}
