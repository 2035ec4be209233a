/*
 * Drives a dropped coin. On start it is launched on a 45 degree arc toward the player's position,
 * and it stops falling once near the player's height. On touching the player or a pet it spawns a
 * sound, pops a floating +NG label and reports its value to GameManager01.
 */
using UnityEngine;

public class CoinCtrl : MonoBehaviour {

	Transform player, myTr;
	public int coinValue;
    public GameObject coinSound;
	public GameObject Text;
    public tk2dTextMesh textmesh;
    GameManager01 gameManager;
	// Use this for initialization
	void Start () 
    {
		player = GameObject.Find("Player").transform;
		myTr = transform;
        Vector3 vecTarget = player.transform.position;
        vecTarget.x = myTr.position.x;
        vecTarget.z += -1.0f;
        // Coins past 1.2 on either side are aimed at the other side instead; for example, a coin
        // at x -1.5 targets x 1.
        if (vecTarget.x < -1.2f)
        {
            vecTarget.x = 1f;
        }
        if (vecTarget.x > 1.2f)
        {
            vecTarget.x = -1f;
        }
        rigidbody.velocity = BallisticVel(vecTarget, 45f);
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager01>();
	}

    Vector3 BallisticVel(Vector3 target, float angle)
    {
        Vector3 vDelta = target - myTr.position;
        float fDeltaY = vDelta.y;
        vDelta.y = 0.0f;
        float fHorizontal = vDelta.magnitude;
        float fAngle = angle * Mathf.Deg2Rad;
        // The direction is raised to the given angle and the range is corrected for the height
        // difference; speed then comes from v = sqrt(R g / sin 2a). At 45 degrees, with R of 1 and
        // gravity of 9.81, v is about 3.13.
        vDelta.y = fHorizontal * Mathf.Tan(fAngle);
        fHorizontal += fDeltaY / Mathf.Tan(fAngle);


        float fVelocity = Mathf.Sqrt(fHorizontal * Physics.gravity.magnitude / Mathf.Sin(2 * fAngle));
        return fVelocity * vDelta.normalized;
    }

	// Update is called once per frame
	void Update () 
    {
		if(myTr.position.y <= player.position.y + 0.2f)
		{
			rigidbody.isKinematic = true;
		}
	}

	void OnTriggerEnter(Collider coll)
	{
		if(coll.tag == "PLAYER_COLLISION" || coll.tag == "PET")
        {
			getObject();
        }
	}

	void getObject()
	{
        Instantiate(coinSound, transform.position, transform.rotation);
        
		Text.SetActive(true);
		// Unparented so the label stays where it is instead of following the coin.
		Text.transform.parent = null;
        textmesh.text = "+" + coinValue.ToString() + "G";
        textmesh.Commit();
		Destroy(Text,0.5f);
        
	    gameManager.getGold(coinValue, this.gameObject);
	}
}
