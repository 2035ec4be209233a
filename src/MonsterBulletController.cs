/*
 * Keeps a fixed pool of pre-instantiated monster bullets and reuses them in turn instead of
 * creating one per shot. initEffect must run before play, because it fills the pool with 20 copies
 * of each prefab and hides them by shrinking their scale to zero. play then takes the next pooled
 * copy, moves it to the start point, restores the prefab's scale and pushes it with a force.
 */
using UnityEngine;

public class MonsterBulletController : MonoBehaviour
{
	public enum _BulletType
	{
		BASIC,
		COUNT
	}
	
	public GameObject[] bullets;
	private const int _BULLET_TYPE_COUNT = 2;
	private const int _MAX_BUFFER_COUNT  = 20;
	private byte[] count = new byte[1];
	private GameObject[,] mobBulletObj = new GameObject[_BULLET_TYPE_COUNT, _MAX_BUFFER_COUNT];
	
	private void Start()
	{
		//튜토리얼 게임시작
		if (PlayerPrefs.GetInt("Tutorial41") == 0)
		{
			// On the first run this shows tutorial 41 and freezes the game, and the stored flag
			// keeps it from showing again.
			PlayerPrefs.SetInt("Tutorial41", 1);
			MyTutorial.instance.tutorial41.gameObject.SetActive(true);
			Time.timeScale = 0;
			Constants.isPause = true;
		}
	}
	
	public void initEffect()
	{
		for(int i = 0; i < _BULLET_TYPE_COUNT; ++i)
		{
			for(int j = 0; j < _MAX_BUFFER_COUNT; ++j)
			{
				// Needs bullets to hold at least two prefabs.
				mobBulletObj[i, j] = (GameObject)Object.Instantiate(bullets[i]);
				mobBulletObj[i, j].transform.localScale = new Vector3(0f, 0f, 0f);
			}
		}
	}
	
	public void unVisible(GameObject obj)
	{
		obj.transform.localScale = new Vector3(0f, 0f, 0f);
	}
	
	public void play(_BulletType _type, Vector3 _from, Vector3 _to)
	{
		switch (_type)
		{
		case _BulletType.BASIC:
			{
				// The slot index is advanced before use and the counter starts at 0, so slots go 1
				// to 19 and then wrap to 0.
				++count[(byte)_type];
				if(count[(byte)_type] >= _MAX_BUFFER_COUNT)
				{
					count[(byte)_type] = 0;
				}
				mobBulletObj[(byte)_type, count[(byte)_type]].transform.position = _from;
				mobBulletObj[(byte)_type, count[(byte)_type]].transform.localScale = bullets[(byte)_type].transform.localScale;
				// _to is applied as a force vector, not as a target position.
				mobBulletObj[(byte)_type, count[(byte)_type]].GetComponent<Rigidbody>().AddForce(_to);
			} break;
		}
	}
}
