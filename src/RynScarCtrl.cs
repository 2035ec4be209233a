using UnityEngine;

/// <summary>
/// Randomly picks one of two trail clips and one of three matching muk/pp clip pairs.
/// </summary>
public class RynScarCtrl : MonoBehaviour {
    public GameObject trail;
    public GameObject muk;
    public GameObject pp;

    string[] name_Trail = { "Ryn_Trail_1", "Ryn_Trail_2" };
    string[] name_Muk = { "Ryn_Trail_Muk1", "Ryn_Trail_Muk2", "Ryn_Trail_Muk3" };
    string[] name_PP = { "Ryn_Trail_PP1", "Ryn_Trail_PP2", "Ryn_Trail_PP3" };

    // Use this for initialization
    void Start()
    {
        int t = Random.Range(0, 2);
        trail.GetComponent<tk2dAnimatedSprite>().Play(name_Trail[t]);

        // pairIndex selects the muk and pp clips together; the offsets line up each pair's art.
        int pairIndex = Random.Range(0, 3);
        if (pairIndex == 1)
        {
            Vector3 mukPos = muk.transform.position;
            mukPos.y -= 0.03651989f;
            muk.transform.position = mukPos;

            Vector3 ppPos = pp.transform.position;
            ppPos.x -= 0.06898197f;
            ppPos.y -= 0.1156462f;
            pp.transform.position = ppPos;
        }
        else if (pairIndex == 2)
        {
            Vector3 ppPos = pp.transform.position;
            ppPos.x += 0.02637546f;
            ppPos.y -= 0.02434652f;
            pp.transform.position = ppPos;
        }
        // Index pairIndex is 0 to 2, matching the three-entry arrays.
        muk.GetComponent<tk2dAnimatedSprite>().Play(name_Muk[pairIndex]);
        pp.GetComponent<tk2dAnimatedSprite>().Play(name_PP[pairIndex]);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
