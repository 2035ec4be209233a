/*
 * One firing plane. While onFire is set, Update fires two bullets toward hitPos1 and hitPos2 every
 * 0.2 seconds, with spark and hit effects. HitMonster reports damage to GameManagerCtrl, subtracts
 * it and flashes the sprite, nudging the plane left by bibeLength. After 0.1 seconds, Update moves
 * the plane back and restores white. At zero hp, Die awards score once, drops a coin at the gold
 * line's z and makes the plane untargetable.
 */
using UnityEngine;

public class MonsterAirplaneCtrl : MonoBehaviour {


	public int hp = 150;
	public GameObject bulletPrefab;
	public GameObject sparkPrefab;
	public GameObject hitPrefab;
	public GameObject coinPrefab;
	public GameObject coinPocketPrefab;
	public Transform firePos1;
	public Transform firePos2;
	public Transform hitPos1;
	public Transform hitPos2;
	public tk2dSprite sprite;
	private float fireDelay = 0.2f;
	private float fireTime;
	private Transform goldLine;
	private bool targetPossible;
	private Transform tr;
	private Vector3 myPos;
	public bool onFire;
	private float bibeLength = 0.008f;
	private Color hitColor;
	private bool colorChanged;
	private float colorChangedTime;
	public bool isDie;
	// Use this for initialization
	void Start () {
		tr = transform;
		goldLine = GameObject.Find("Point_GoldLine").transform;
		sprite = GetComponent<tk2dSprite>();
		hitColor = new Color(137/255f,87/255f,161/255f);
	}
	
	// Update is called once per frame
	void Update () {

		if(onFire) fire();
		
		// Both halves of the shake use bibeLength, so the plane ends where it started; a new flash
		// starts only after the previous one has ended.
		if(Time.time > colorChangedTime + 0.1f && colorChanged)
		{
			colorChanged = false;
			sprite.color = Color.white;
			myPos = tr.position;
			myPos.x = myPos.x + bibeLength;
			tr.position = myPos;
		}
	}
	
	public void HitMonster(int dmg)
	{
		GameObject.Find("GameManager").GetComponent<GameManagerCtrl>().hitStage(dmg);
		hp = hp - dmg;

		if(hp <= 0)
		{	
			// Pinning hp at -1 keeps later hits non-positive. They still report damage and flash,
			// but isDie makes Die do nothing after the first.
			hp = -1;
			Die();
		}

		if(!colorChanged)
		{
			myPos = tr.position;
			myPos.x = myPos.x - bibeLength;			
			tr.position = myPos;
			colorChanged = true;
			sprite.color = hitColor;
			colorChangedTime = Time.time;
		}
	}
	
	private void Die()
	{	
		if(!isDie)
		{
			GameObject.Find("GameManager").GetComponent<GameManagerCtrl>().DispScore(100);
			isDie = true;
			Vector3 targetPos = tr.position;
			// The coin keeps the plane's x and y but takes Point_GoldLine's z.
			targetPos.z = goldLine.position.z;
			Instantiate(coinPrefab, targetPos, Quaternion.identity);
			setTargetPossible(false);
		}
	}

	public void fire()
	{

		if(Time.time > fireTime)
		{
			
			GameObject bullet = (GameObject) Instantiate(bulletPrefab, firePos1.position, Quaternion.identity);
			bullet.GetComponent<AirplaneBulletCtrl>().shootToTarget(hitPos1.transform.position);
			GameObject bullet2 = (GameObject) Instantiate(bulletPrefab, firePos2.position, Quaternion.identity);
			bullet2.GetComponent<AirplaneBulletCtrl>().shootToTarget(hitPos2.transform.position);
			
			
			Instantiate(sparkPrefab, firePos1.position, Quaternion.identity);
			Instantiate(sparkPrefab, firePos2.position, Quaternion.identity);
			
	
			GameObject hit1 = (GameObject) Instantiate(hitPrefab, hitPos1.position, Quaternion.identity);
			GameObject hit2 = (GameObject) Instantiate(hitPrefab, hitPos2.position, Quaternion.identity);
			Destroy(hit1, 0.5f);
			Destroy(hit2, 0.5f);
			// With fireDelay 0.2, a plane fires at most five pairs per second.
			fireTime = Time.time + fireDelay;
		}
	}
	
	public void playEvent()
	{

	}
	

	
	public void setTargetPossible(bool flag)
	{
		targetPossible = flag;
	}
	
	public bool isTargetPossible()
	{
		return targetPossible;
	}
	public void DestoryObject()
	{
		
		if(gameObject != null)
		{
			Destroy(gameObject, 0.1f);
		}
	}
	/// <summary>
	/// Multiplies the x scale by d, so -1 mirrors the plane and 1 leaves it unchanged.
	/// </summary>
	public void setDirection(int d)
	{
		Vector3 sc = tr.localScale;
		tr.localScale = new Vector3(sc.x*d, sc.y, sc.z);
	}
}
