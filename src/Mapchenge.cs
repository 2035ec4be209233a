/*
 * On click, shows one of four map objects chosen by Type and hides the other three. Types 0 and 3
 * both show Map2, types 2 and 5 both show Map3, type 1 shows Map1 and type 4 shows Map4. Any other
 * value leaves every map unchanged.
 */
using UnityEngine;

public class Mapchenge : MonoBehaviour {


	public int Type;

	public GameObject Map1;
	public GameObject Map2;
	public GameObject Map3;
	public GameObject Map4;


	// Use this for initialization
	void Start () {
	}



	void OnClick()
	{
		switch( Type )
		{
		case 0:
				Map1.SetActive(false);
				Map2.SetActive(true);
				Map3.SetActive(false);
				Map4.SetActive(false);
				break;

		case 1:
				Map1.SetActive(true);
				Map2.SetActive(false);
				Map3.SetActive(false);
				Map4.SetActive(false);
				break;

		case 2:
				Map1.SetActive(false);
				Map2.SetActive(false);
				Map3.SetActive(true);
				Map4.SetActive(false);
				break;

		case 3:
				Map1.SetActive(false);
				Map2.SetActive(true);
				Map3.SetActive(false);
				Map4.SetActive(false);
				break;

		case 4:
				Map1.SetActive(false);
				Map2.SetActive(false);
				Map3.SetActive(false);
				Map4.SetActive(true);
				break;

		case 5:
				Map1.SetActive(false);
				Map2.SetActive(false);
				Map3.SetActive(true);
				Map4.SetActive(false);
				break;

		default:
			break;
		}
	}
}
