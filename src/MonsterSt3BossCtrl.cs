/*
 * Runs a boss whose eye sprites fade between hidden, 150/255 and full alpha while coroutines chain
 * eye-laser volleys, a mouth laser and explosion runs, with the switchEye flyers shown while eye
 * attacks charge. The two missil entries gate the harder phase: once both read as null (Unity
 * reports destroyed objects that way), the aim spread narrows, the collider is tagged MONSTER, and
 * the mouth laser and shotFlyBoom open up. A Hit or Die animation sets hitFlag, which halts the
 * laser and explosion coroutines at their next check; deadFlag stops them too and is also read by
 * MonsterSt3BossHead.
 */
using UnityEngine;
using System.Collections;

public class MonsterSt3BossCtrl : MonoBehaviour
{
	public MonsterCtrl myMonsterCtrl;
	public tk2dSprite[] eyeSprite;
	public GameObject myCollinder;
	public GameObject mouse; 
	public GameObject eyerazor;
	public GameObject mouserazor;
	public GameObject bigExplosion;
	
	public GameObject[] switchEye;
	
	public GameObject[] missil;
	
	public GameObject bossAim;
	public GameObject beamBullet;
	
	public Transform[] firePos;
	public Transform[] eyeRazorPos;
	public Transform[] razorBomb;
	
	public GameObject mybooster;
		
	private GameManager01 gamemanagerCtrl;
	private MonsterSt3BossHead headCtrl;
	private MonsterSpwanCtrl spwanCtrl;
	
	private bool eyeChangeFlag;
	private bool hitFlag;
	private bool mouseFlag;
	private bool eyePosFlag;
	private bool eyeshot;
	
	/// <summary>
	/// Holds the live mouth laser so a Hit or Die can destroy it before its run ends.
	/// </summary>
	private GameObject mouseRazorObj;
	private GameObject razortemp2;

	private float saveAlphaValue;
	/// <summary>
	/// Shared by eyeRazorAim and shotEyeRazor: the aim chain counts 0 to 4 and leaves 0, which the
	/// shot chain then counts up again.
	/// </summary>
	private int count = 0;
	
	private Transform eyeRazorPosition;
	
	public bool deadFlag;
	public bool testFlag;
	
	void Start () {
		headCtrl = gameObject.GetComponentInChildren<MonsterSt3BossHead>();
		eyeRazorPosition = GameObject.Find ("HeadBulletPosition").transform;
		gamemanagerCtrl = GameObject.Find ("GameManager").GetComponent<GameManager01>();
		spwanCtrl = GameObject.Find ("GameManager").GetComponent<MonsterSpwanCtrl>();
		
		foreach(tk2dSprite sprite in eyeSprite)
		{
			sprite.color = new Color(1, 1, 1, 0);
		}
		
		StartCoroutine(eyeDelay(5.5f, 150f));
	}
	
	void Update () {
		if(eyeChangeFlag)
		{
			eyeAlphaChage(saveAlphaValue);
		}
		if(testFlag)
		{
			playAnimation("Die");
		}
	}
	
	
	/// <summary>
	/// With several calls pending, the last one to finish sets saveAlphaValue and so decides the
	/// fade target.
	/// </summary>
	IEnumerator eyeDelay(float delay, float alpha)
	{
		yield return new WaitForSeconds(delay);
		saveAlphaValue = alpha;
		eyeChangeFlag = true;
	}
	
	/// <summary>
	/// Fades every eye sprite 0.03 alpha per frame toward alpha/255, e.g. 150 gives a target of about
	/// 0.59. eyeChangeFlag drops once any sprite passes the target.
	/// </summary>
	void eyeAlphaChage(float alpha)
	{
		alpha/=255f;
		// eyeSprite[0] alone picks the direction. eyeChangeFlag is cleared only for a sprite
		// already on the far side of the target, so sprites moving together keep stepping 0.03
		// across it: toward 0.588 they reach 0.60 after 20 frames, then drop back to 0.57.
		if(eyeSprite[0].color.a <= alpha)
		{
			foreach(tk2dSprite sprite in eyeSprite)
			{
				if(sprite.color.a <= alpha)
				sprite.color += new Color(0,0,0,0.03f);
				else
				eyeChangeFlag = false;
			}
		}
		else 
		{
			foreach(tk2dSprite sprite in eyeSprite)
			{
				if(sprite.color.a >= alpha)
				sprite.color -= new Color(0,0,0,0.03f);
				else
				eyeChangeFlag = false;
			}
		}
	}
	
	/// <summary>
	/// A nonzero t hides the eyes and restarts both switchEye flyers with delay 0.4; zero hides the
	/// flyers and fades the eyes to 150 after 0.1 s.
	/// </summary>
	public void eyeOnOffSwitch(int t)
	{
		if(t != 0)
		{
			foreach(tk2dSprite sprite in eyeSprite)
			{
				sprite.color = new Color(1, 1, 1, 0);
			}
			switchEye[0].SetActive(true);
			switchEye[1].SetActive(true);
			switchEye[0].GetComponent<StageSpiderFly>().dealy = 0.4f;
			switchEye[1].GetComponent<StageSpiderFly>().dealy = 0.4f;
			switchEye[0].GetComponent<StageSpiderFly>().restart();
			switchEye[1].GetComponent<StageSpiderFly>().restart();
		}
		else
		{
			StartCoroutine(eyeDelay(0.1f, 150f));
			switchEye[0].SetActive(false);
			switchEye[1].SetActive(false);
		}
	}
	
	IEnumerator stageClearDelay()
	{
		yield return new WaitForSeconds(0.5f);
		gamemanagerCtrl._StageClear();
	}

	public void setMissileTarget()
	{
		foreach(GameObject obj in missil)
		{
			// 보스소환 몬스터 조착 처리 
			obj.GetComponent<MonsterCtrl>().setTargetPossible(true);
		}
	}
	
	public void playAnimation(string name)
	{
		// Names starting with Hit, and Die, cancel attacks: hitFlag halts pending coroutines, an
		// open mouth closes and a live mouth laser is destroyed.
		if( name.StartsWith("Hit") || name.Equals("Die"))
		{
			hitFlag = true;
			if(mouseFlag)
			{
				mouse.animation.Play("MouseClose");
			}
			if(mouseRazorObj != null)
			{
				Destroy (mouseRazorObj);
			}
			if(razortemp2 != null)
			{
				Destroy (razortemp2);
			}
			// Die also lowers the spawn count, disables the head turret and calls _StageClear
			// after 0.5 s.
			if(name.Equals("Die"))
			{
				SoundController.playSound(SoundController._SoundType.Mob_MechanicBossDead_1);
				mybooster.SetActive(false);
				deadFlag = true;
				headCtrl.enabled = false;
				spwanCtrl.monsterCount--;
				gamemanagerCtrl.bossClearFlag = true;
				// 보스몬스터 클리어 
				StartCoroutine(stageClearDelay());
			}
		}
		else if(name.Equals("Idle_Loop") && !eyePosFlag)
		{
			// Reached only by the first Idle_Loop, which parents the aim points under
			// HeadBulletPosition and leaves hitFlag as it was.
			foreach(Transform pos in eyeRazorPos)
			{
				pos.parent = eyeRazorPosition;
			}
			eyePosFlag = true;
		}
		else
		{
			// Any other name, later Idle_Loop calls included, clears hitFlag; the MONSTER tag is
			// set only once both missiles are gone.
			if(missil[0] == null &&
				missil[1] == null)
			{
			myCollinder.tag = "MONSTER";
			}
			hitFlag = false;
		}
		animation.Play(name);
	}
	
	public void shotFlyBoom()
	{
		if(missil[0] == null &&
			missil[1] == null)
		{
		myMonsterCtrl.BossSpiderBoom();
		}
	}
	
	/// <summary>
	/// Starts the aim-then-fire eye laser sequence and swaps the visible eyes for the switchEye
	/// flyers with delay 0.1.
	/// </summary>
	public void shotPattern()
	{
		int tempInt = Random.Range(0,2);
		if(tempInt >= 0)
		{
			eyeRazorRockon();
			foreach(tk2dSprite sprite in eyeSprite)
			{
				sprite.color = new Color(1, 1, 1, 0);
			}
			switchEye[0].SetActive(true);
			switchEye[1].SetActive(true);
			switchEye[0].GetComponent<StageSpiderFly>().dealy = 0.1f;
			switchEye[1].GetComponent<StageSpiderFly>().dealy = 0.1f;
			switchEye[0].GetComponent<StageSpiderFly>().restart();
			switchEye[1].GetComponent<StageSpiderFly>().restart();
		}
	}
	
	void eyeRazorRockon()
	{
		if(!deadFlag)
		{
			float aimX;
			foreach(Transform pos in eyeRazorPos)
			{
				if(missil[0] == null &&
					missil[1] == null)
				{
					// The spread is ±1.5 while a missile remains and ±0.8 after both are gone; y
					// and z are fixed world values.
					aimX = Random.Range(-0.8f,0.8f);
				}
				else
				{
					aimX = Random.Range(-1.5f,1.5f);
				}
				pos.position = new Vector3(aimX, -1, -3.431436f);
			}
			StartCoroutine(eyeRazorAim());
		}
	}

	/// <summary>
	/// Every 0.5 s this drops a double-size marker on eyeRazorPos[count] for count 0 to 3. The
	/// fifth call resets count and schedules firing 2 s later, so markers appear at 0.5 to 2.0 s
	/// and the first shot comes at 4.5 s.
	/// </summary>
	IEnumerator eyeRazorAim()
	{
		yield return new WaitForSeconds(0.5f);
		if(count == 4)
		{
			count = 0;
			StartCoroutine(shotEyeRazor(2f));
		}
		else
		{
			GameObject clone = (GameObject)Instantiate(bossAim,
				eyeRazorPos[count].position, eyeRazorPos[count].rotation);
			var _effectScale = 2;
			clone.GetComponent<EffectController>().playAnimation("Target");
			clone.transform.localScale = new Vector3(clone.transform.localScale.x * _effectScale, 
			                                         clone.transform.localScale.y * _effectScale, 
			                                         clone.transform.localScale.z * _effectScale);
			Destroy (clone, 4.6f);
			count++;
			StartCoroutine(eyeRazorAim());
		}
	}
	
	/// <summary>
	/// Each call that passes the checks fires one 20-damage beam at eyeRazorPos[count] and calls
	/// itself again after 0.3 s. Shots alternate firePos[1] then firePos[0], because eyeshot starts
	/// false. The fifth call only fades the eyes back, hides the flyers and resets count.
	/// </summary>
	IEnumerator shotEyeRazor(float time)
	{
		yield return new WaitForSeconds(time);
		
		if(!deadFlag)
		{
		if(!hitFlag)
		{
		StartCoroutine(eyeDelay(0.1f, 150f));
		switchEye[0].SetActive(false);
		switchEye[1].SetActive(false);
		if(count == 4)
		{
			count = 0;
		}
		else
		{
			if(eyeshot)
			{
				GameObject clone = (GameObject)Instantiate(eyerazor
					, firePos[0].position, Quaternion.identity);
				clone.transform.parent = firePos[0];
				Destroy(clone, 1f);
				GameObject clone2 = (GameObject)Instantiate(beamBullet
					,firePos[0].position, Quaternion.identity);
				clone2.GetComponent<MobBulletCtrl>().targetDir = eyeRazorPos[count].position;
				clone2.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = 20;
				
				StartCoroutine(shotEyeRazor(0.3f));
				eyeshot = false;
			}
			else
			{
				GameObject clone = (GameObject)Instantiate(eyerazor
					, firePos[1].position, Quaternion.identity);
				clone.transform.parent = firePos[1];
				Destroy(clone, 1f);
				GameObject clone2 = (GameObject)Instantiate(beamBullet
					,firePos[1].position, Quaternion.identity);
				clone2.GetComponent<MobBulletCtrl>().targetDir = eyeRazorPos[count].position;
				clone2.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = 20;
				StartCoroutine(shotEyeRazor(0.3f));
				eyeshot = true;
			}
			count++;
		}
		}
		}
	}
	
	/// <summary>
	/// Acts only after both missiles are gone: b == 1 opens the mouth and starts razorSpwan, and
	/// any other b returns to Idle_Loop and closes it.
	/// </summary>
	public void startMouseRazor(int b)
	{
		if(missil[0] == null &&
			missil[1] == null)
		{
		if(b==1)
		{
			int tempInt = Random.Range(0,1);
			if(tempInt == 0)
			{
				playAnimation("ATT");
				mouse.animation.Play("MouseOpen");
				mouseFlag = true;
				StartCoroutine(razorSpwan());
			}
		}
		else
		{
			playAnimation("Idle_Loop");
			mouseFlag = false;
			mouse.animation.Play("MouseClose");
		}
		}
	}
	
	/// <summary>
	/// After 2 s the eyes go to full alpha and a tiny-scale mouth laser is parented to firePos[2];
	/// the explosion run starts 4 s later.
	/// </summary>
	IEnumerator razorSpwan()
	{
		yield return new WaitForSeconds(2f);
		if(!deadFlag)
		{
		if(!hitFlag)
		{
		SoundController.playSound(SoundController._SoundType.Mob_Laser2_1);
		StartCoroutine(eyeDelay(0.001f, 255f));
		GameObject clone = (GameObject)Instantiate(mouserazor
			, firePos[2].position, Quaternion.identity);
		mouseRazorObj = clone;
		clone. transform.parent = firePos[2];
		clone.transform.localScale = new Vector3(0.002f,0.002f,0.001f);
		StartCoroutine(razorBom(4f));
		}
		}
	}
	/// <summary>
	/// Walks razorBomb[0..4], so razorBomb needs at least five entries.
	/// </summary>
	int bombIndex = 0;
	/// <summary>
	/// Spawns five explosions 0.2 seconds apart with a camera shake each, then resets bombIndex.
	/// </summary>
	IEnumerator razorBom(float time)
	{
		yield return new WaitForSeconds(time);
		
		if(!deadFlag)
		{
		if(!hitFlag)
		{
		// Each step fades the eyes from full alpha back to 150.
		StartCoroutine(eyeDelay(0.001f, 150f));
		if(bombIndex != 5)
		{
		GameObject.Find ("PlayerMainCamera").GetComponent<CameraCtrl>().shakeCamera(CameraCtrl._SHAKE_TYPE.NORMAL,0.5f);
		GameObject clone = (GameObject)Instantiate(bigExplosion
			, razorBomb[bombIndex].position, Quaternion.identity);
		clone.transform.localScale = new Vector3(1f,1f,1f);
		Destroy(clone, 1f);
		bombIndex++;
		StartCoroutine(razorBom(0.2f));
		}
		else
		{
			bombIndex=0;
		}
		}
		}
	}
}
