/*
 * Spawns one short-lived spark. Start picks r from 0 to 3, because the int form of Random.Range
 * excludes its upper bound. r chooses a diagonal offset, a horizontal flip and a rotation of r
 * times 16 degrees. Start then plays one of three clips at random and destroys the object after
 * 0.3 seconds.
 */
using UnityEngine;

public class RynBurnAimSparkCtrl : MonoBehaviour
{

    tk2dAnimatedSprite sprite;

    string[] strRyn = new string[] {
        "Ryn_Burn_Effect_1",
        "Ryn_Burn_Effect_2",
        "Ryn_Burn_Effect_3"
        };

	void Start ()
    {
        sprite = GetComponent<tk2dAnimatedSprite>();

        int r = Random.Range(0, 4);
        int leftRight = 1;

        Vector3 moveV = new Vector3(0.07f, 0f, 0);
        if (r == 0)
        {
            moveV = new Vector3(0.07f, 0.07f, 0f);
            leftRight = -1;
        }
        else if (r == 1)
        {
            moveV = new Vector3(0.07f, -0.07f, 0);
            leftRight = -1;
        }
        else if (r == 2)
        {
            moveV = new Vector3(-0.07f, 0.07f, 0);
            leftRight = 1;
        }
        else if (r == 3)
        {
            moveV = new Vector3(-0.07f, -0.07f, 0);
            leftRight = 1;
        }

        sprite.transform.localScale = new Vector3(leftRight, 1, 1);

        // Subtracts moveV from the position. For r = 2, moveV is (-0.07, 0.07), so the spark
        // shifts 0.07 right and 0.07 down, unflipped and rotated 32 degrees.
        transform.position = transform.position - moveV;
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, r * 16));

        int s = Random.Range(0, strRyn.Length);
        sprite.Play(strRyn[s]);
        Destroy(gameObject, 0.3f);
	}
}
