/*
 * Drives one stage-two enemy. Start picks a behaviour object by the MONSTER_TYPE string, loads the
 * enemy's stats from the shared monster table at getIdx, and starts its idle or run animation.
 * Outside controllers then steer it through setDirection, setIdle and the jump and mid-boss calls.
 * A nonzero setIdle turns on attack mode, which Update turns into one Shot per fireDelay window,
 * each spawning bullets after a per-type delay. HitMonster takes damage, flashes the sprite and
 * shows a floating number, and lethal damage goes to Die, which scores, rolls drops and starts a
 * death that Update finishes frame by frame.
 */
using UnityEngine;
using System.Collections;

public class MonsterCtrlSt2 : MonoBehaviour {
	
	/// <summary>
	/// Selects the behaviour, sounds, drops and death sequence in almost every method. Only the
	/// exact strings compared below have any effect; any other value leaves mInterface unassigned
	/// in Start.
	/// </summary>
	public string MONSTER_TYPE="GUNNER";

	public int totalhp;
	/// <summary>
	/// Current hit points. HitMonster clamps it to -1 once it reaches zero or less.
	/// </summary>
	public int hp;

	//How fast or slow to fire at the charactor.
	[HideInInspector]
	public float fireDelay;
	//Internal variable, storing when the monster should fire next.
	private float fireTime;
	//The bullet prefab.
	public GameObject bulletPrefab,sparkPrefab;
	public GameObject coinPrefab,coinPocketPrefab,heartPrefab,itemBulletPrefab;
	public Transform firePos,firePos2;
	public tk2dAnimatedSprite sprite;
	private Transform goldLine;
	//Determine if target can be aimed or not.
	private bool targetPossible = false;

	public AudioClip birdDieSound;

	/// <summary>
	/// Per-type animation wrapper chosen in Start. Every animation call in this class goes through
	/// it.
	/// </summary>
	private MonsterInterface mInterface;

	/// <summary>
	/// Holds the x position from the previous running call, so running can tell whether the monster
	/// moved since then.
	/// </summary>
	private float firstPosition_X;
	private Transform tr;
	private Vector3 myPos;
	public GameObject MessageBox;
	
	public bool BossMopFlag;
	public MonsterAiCtrl aiCtrl;

	public tk2dAnimatedSprite fishsprite;
	public GameObject monsterShadow;

	GameObject gameManager;
	private bool deadFlag;
	public GameObject dmgNum;
	
	/// <summary>
	/// Makes the death position below be recorded only once, on the first Update after death.
	/// </summary>
	private bool myDeadTranformFlag = false;
	private Vector3 myDeadTransform;

	public GameObject waterPong;
	public GameObject bigExplosion;
	
	public GameObject boatDie;
	public GameObject boatbullet;
	public GameObject[] boatOBJ;
	
	private HpBarCtrl hpCtrl;
	
	//Variable stats!
	public int myBulletDmg;
	public string myName;
	public int myScore;
	public int myExp;
	public int myDropMinMoneyValue = 10;
	public int myDropMaxMoneyValue = 30;
	public float dropGoldRate;
	public float dropHugeRate;
	public float dropItemRate;
	public float dropHpRate;
	public float dropBulletRate;
	public float dropSkillRate;
	public float dropBurrningRate;
	public float dropFriendRate;
	public float myMoveSpeed;
	public float myBulletSpeed;

	private bool modeAttack=false;
	private bool fireFlag = false;
	/// <summary>
	/// Set once the sinking death has spawned its splash, so the splash and the final move happen
	/// only once.
	/// </summary>
	private bool deadCloneFalg = false;
	
	private Vector3 bulletPosition = Vector3.zero;
	
	public int getIdx;


	//FOR TEST
	public bool testdieFlag;

	private Color hitColor;

	/// <summary>
	/// colorChanged and colorChangedTime pair HitMonster's tint and nudge with Update's undo 0.1 s
	/// later.
	/// </summary>
	private bool colorChanged = false;
	private float colorChangedTime = 0.0f;
	/// <summary>
	/// Distance of the hit nudge: HitMonster moves the sprite 0.008 left and Update moves it 0.008
	/// right again, so the net shift is zero.
	/// </summary>
	private float bibeLength = 0.008f;

	/// <summary>
	/// Set by any hit above 100 damage. Die reads it to play a one-time scale pulse.
	/// </summary>
	private bool criticalDamegedFlag=false;
	private bool scaleFlag=false;

	/// <summary>
	/// Prefab chosen for the drop. It stays set across DropItem calls, so a prefab chosen once is
	/// reused and the gold branch skips its own roll.
	/// </summary>
	private GameObject dropItem=null;


	private Vector3 originScale;
	
	private bool dropFlag=false;
	/// <summary>
	/// Makes the item-type roll in DropItem(0) happen only once.
	/// </summary>
	private bool selectFlag=false;
	/// <summary>
	/// True only when dropItemRate is exactly 1. It then forces an item instead of allowing no item
	/// at all.
	/// </summary>
	private bool alwaysDropFlag;
	
	/// <summary>
	/// Toggled by BoatShotDelay, so boat volleys alternate between the three-bullet spread and the
	/// single boat bullet.
	/// </summary>
	private bool boatShotFlag = false;
	public bool isDie=false;
	private int myGold;
	private float dropRate;
	
	/// <summary>
	/// Lets running call playRun once per stop-to-move change, not every call.
	/// </summary>
	private bool isRunning=false;
	
	void Start () {

		// The shared mob HP bar, the game manager and the gold line are looked up by name, so
		// these scene objects must exist when Start runs.
		hpCtrl = GameObject.Find("MobHpBar").GetComponent<HpBarCtrl>();
		gameManager = GameObject.Find("GameManager");
		
		tr = transform;
		goldLine = GameObject.Find("Point_GoldLine").transform;

		// The fish draws through a separate sprite. Every other type uses the sprite on this
		// object.
		if (MONSTER_TYPE == "FISH")
			sprite = fishsprite;
		else
		{
			sprite = gameObject.GetComponent<tk2dAnimatedSprite>();
		}

		// Tint used while the hit flash lasts. The values are the 0–255 colour channels scaled to
		// Unity's 0–1 range.
		hitColor = new Color(137.0f / 255.0f, 87.0f / 255.0f, 161.0f / 255.0f);

		if (MONSTER_TYPE==("NINJA"))
		{
			// Each branch below loads stats from the table at getIdx before it builds its
			// behaviour, so getIdx must be a valid index for the table.
			ConstMonster cm = WildShotConstController.constMonsterArray[getIdx];
			constSetting(cm);
			mInterface = new MonsterNinja(sprite);
			mInterface.playIdle();
		}else if (MONSTER_TYPE == ("BLUENINJA"))
		{
			ConstMonster cm = WildShotConstController.constMonsterArray[getIdx];
			constSetting(cm);
			mInterface = new MonsterBlueNinja(sprite);
			mInterface.playIdle();
		}else if (MONSTER_TYPE==("BLADEMAN"))
		{
			ConstMonster cm = WildShotConstController.constMonsterArray[getIdx];
			constSetting(cm);
			mInterface = new MonsterBladeMan(sprite);
			mInterface.playIdle();
		}else if (MONSTER_TYPE == ("FISH"))
        { 
            ConstMonster cm = WildShotConstController.constMonsterArray[getIdx];
            constSetting(cm);
            mInterface = new MonsterFish(sprite);
            mInterface.playIdle();
        }else if (MONSTER_TYPE == ("NINJARUNNER"))
        {
            ConstMonster cm = WildShotConstController.constMonsterArray[getIdx];
            constSetting(cm);
            mInterface = new MonsterNinjaRunner(sprite);
            mInterface.playRun();
        }else if(MONSTER_TYPE==("NINJAGIRLRUNNER"))
        {

            ConstMonster cm = WildShotConstController.constMonsterArray[getIdx];
            constSetting(cm);
            mInterface = new MonsterNinjaGirlRunner(sprite);
            mInterface.playRun();
        }
		else if(MONSTER_TYPE==("CATFISH"))
		{
			ConstMonster cm = WildShotConstController.constMonsterArray[getIdx];
			constSetting(cm);
			mInterface = new MonsterCatFish(sprite);
			mInterface.playRun();
		}
		else if(MONSTER_TYPE==("BOAT"))
		{
			ConstMonster cm = WildShotConstController.constMonsterArray[getIdx];
			constSetting(cm);
			mInterface = new MonsterBoat(sprite);
			mInterface.playRun();
		}
		else if(MONSTER_TYPE==("RUMBLEBOOM"))
		{
			ConstMonster cm = WildShotConstController.constMonsterArray[getIdx];
			// Tells the game manager which boss entry is active, offset by 6 from this monster's
			// table index.
			gameManager.GetComponent<GameManager01>().myStageBossIdx=getIdx+6;
			constSetting(cm);
			mInterface = new MonsterRumbleBoomSt2(sprite);
			mInterface.playIdle();
		}
		else if(MONSTER_TYPE==("MIDBOSS"))
		{
			ConstMonster cm = WildShotConstController.constMonsterArray[getIdx];
			MonsterSt2MidBoss midboss = new MonsterSt2MidBoss(sprite);
			
			constSetting(cm);
			
			mInterface = midboss;
			mInterface.playIdle();
			
			// The mid-boss sprite is drawn three times larger than its asset.
			sprite.scale = new Vector3(3f, 3f, 3f);
		}

		// Starting reference for running's movement check.
		firstPosition_X = tr.position.x;
		
	}
	/// <summary>
	/// Copies one table row into the public stat fields and refills hp to full. Numeric table
	/// values are cast to float for the rate and speed fields.
	/// </summary>
	private void constSetting(ConstMonster cm){
		myName = WildShotConstController.getText(cm.NameStringIdx);
		totalhp = cm.HP;
		hp = totalhp;
		fireDelay = (float)cm.AttackSpeed;
		myBulletDmg = cm.AttackPower;
		myBulletSpeed = (float)cm.BulletSpeed;
		myScore = cm.Score;
		myExp = cm.Exp;
		
		myDropMinMoneyValue = cm.DropMinGold;
		myDropMaxMoneyValue = cm.DropMaxGold;
		
		dropGoldRate = (float)cm.GoldDropRate;
		dropHugeRate = (float)cm.DropHugeRate;
		dropItemRate=(float)cm.ItemDropRate;
		dropHpRate= (float)cm.HPDropRate;
		dropBulletRate=(float)cm.BulletDropRate;
		dropSkillRate=(float)cm.SkillDropRate;
		dropBurrningRate=(float)cm.BurrningDropRate;
		dropFriendRate = (float)cm.FriendDropRate;
		myMoveSpeed = (float)cm.MoveSpeed;
	}
	/// <summary>
	/// Each frame, Update first ends a finished hit flash, then either advances the death sequence
	/// or, while alive, fires in attack mode and keeps type-specific idle animations playing.
	/// </summary>
	void Update () {

		//FOR TEST
		if (testdieFlag)
		{
			Die ();
			testdieFlag=false;
		}
		
		// Ends the hit flash 0.1 s after it began, restoring white and moving the sprite back by
		// the nudge distance.
		if (Time.time > colorChangedTime + 0.1f && colorChanged)
		{
			colorChanged = false;
			sprite.color = Color.white;
			myPos = tr.position;
			myPos.x += bibeLength;
			tr.position = myPos;
		}
		if (isDie)
		{
			// The riders were launched up by Die with gravity on. Once they have dropped 0.22
			// below the spot recorded on the first dead frame, a splash spawns, physics is frozen
			// with isKinematic, and the body is pushed back in depth.
			if ((MONSTER_TYPE == "NINJARUNNER") && (isDie) || MONSTER_TYPE == "NINJAGIRLRUNNER")
			{
				if (!myDeadTranformFlag)
				{
					myDeadTransform = transform.position;
					myDeadTranformFlag = true;
				}

				if (!deadCloneFalg)
				{
					if (transform.position.y <= (myDeadTransform.y - 0.22f))
					{
						GameObject splash = (GameObject)Instantiate(waterPong, new Vector3(transform.position.x, transform.position.y, transform.position.z - 1f), transform.rotation);
						Destroy(splash, 1.5f);
						gameObject.GetComponent<Rigidbody>().isKinematic = true;
						transform.position += new Vector3(-0.005f, 0.0f, -0.5f);
						
						deadCloneFalg = true;
					}
				}
				
			}else if (MONSTER_TYPE == "CATFISH"){
				// A dead catfish drifts left by 0.005 every frame, with no end condition.
				transform.position += new Vector3(-0.005f, 0.0f, 0.0f);
				
			}else if (MONSTER_TYPE == ("BOAT"))
			{
				// The boat's engine part spins while it falls. It sinks with the same 0.22 drop
				// test as the riders, then spawns a splash at both hull and engine, with the
				// engine splash scaled up, and moves both pieces 2 units deeper in z.
				boatOBJ[1].transform.Rotate(Vector3.forward * 10);
				
				if (!myDeadTranformFlag)
				{
					myDeadTransform = transform.position;
					myDeadTranformFlag = true;
				}

				if (!deadCloneFalg)
				{
					if (transform.position.y <= (myDeadTransform.y - 0.22f))
					{
						GameObject boatBoom = (GameObject)Instantiate(waterPong, transform.position, transform.rotation);
						GameObject boatEngineBoom = (GameObject)Instantiate(waterPong, boatOBJ[1].transform.position, transform.rotation);
						boatEngineBoom.transform.localScale += new Vector3(1, 1, 1);
						Destroy(boatBoom, 1.5f);
						Destroy(boatEngineBoom, 1.5f);
						transform.position += new Vector3(0, 0, 2);
						boatOBJ[1].transform.position += new Vector3(0, 0, 2);
						deadCloneFalg = true;
					}
				}
				
			}
		}
		else
		{
			// fireFlag allows one Shot per fireDelay window. fireTimeDelay clears it after the
			// wait, so attack mode fires again on the first frame after that.
			if (modeAttack && !fireFlag)
			{
				Shot ();
					StartCoroutine(fireTimeDelay());
				fireFlag = true;
			}

			if (MONSTER_TYPE == ("BOAT"))
			{
				boatOBJ[0].animation.Play("BoatAni");
			}
			

			if (MONSTER_TYPE == ("NINJARUNNER") || MONSTER_TYPE == "NINJAGIRLRUNNER")
			{
				animation.Play("RiderShake");
			}
		}

	}

	/// <summary>
	/// Applies one hit: it subtracts damage (BossMop takes none), kills on zero or less, flashes
	/// the sprite, and spawns a coloured damage number.
	/// </summary>
	public void HitMonster(int dmg,bool isCritical,bool isActiveSkill)
	{
		// Points the shared HP bar at whichever monster was hit last.
		hpCtrl.charactor = gameObject;
		if (MONSTER_TYPE.Equals("BossMop"))
		{	
		}
		else
		{
			hp = hp - dmg;
		}
	    
        
        // Once dead, each further hit sets hp to -1 and calls Die again. deadFlag makes the kill
        // count rise only once, and Die's isDie guard keeps its main body to one run.
        if (hp <= 0)
        {
            hp = -1;
            if (!deadFlag)
            {
                if (Constants.stageNumber == 2)
                {
                    gameManager.GetComponent<GameManager01>().huntingMonster += 1;
                }
                else
                {
                    gameManager.GetComponent<GameManager01>().huntingMonster += 1;
                }
                deadFlag = true;
            }
            Die();
        }

		// The flash and nudge start only when no flash is running, so rapid hits cannot stack the
		// nudge offset.
		if (!colorChanged)
		{
			myPos = tr.position;
			myPos.x -= bibeLength;
			tr.position = myPos;
			colorChanged = true;
			sprite.color = hitColor;
			colorChangedTime = Time.time;
		}
		
		// This runs after Die in the same call, so the killing hit's own damage does not set the
		// flag before Die checks it.
		if (dmg > 100) criticalDamegedFlag = true;
		
		if(dmgNum != null)
		{
			
			// The mid-boss and catfish raise the number by 0.6 and 0.3 so that it clears their
			// taller sprites.
			Vector3 dmgPos = gameObject.transform.position;
			
			if (MONSTER_TYPE.Equals("MIDBOSS"))
			{
				dmgPos.y += 0.6f;
			}else if (MONSTER_TYPE.Equals("CATFISH"))
			{
				dmgPos.y += 0.3f;
			}
			
			GameObject dmgText = (GameObject)Instantiate(dmgNum, dmgPos, Quaternion.identity);
			dmgText.GetComponent<DmgNumCtrl>().setNum(dmg);
			
			// Active-skill hits are red and grow by 1.5× when critical or 1.2× otherwise. Plain
			// criticals are orange-yellow at 1.2×, and all other hits are white at normal size.
			if (isActiveSkill)
			{
				dmgText.GetComponent<DmgNumCtrl>().text.color = new Color(1, 0, 0, 1.0f);
				if (isCritical)
				{
					dmgText.GetComponent<DmgNumCtrl>().transform.localScale = new Vector3(dmgText.GetComponent<DmgNumCtrl>().transform.localScale.x * 1.5f, dmgText.GetComponent<DmgNumCtrl>().transform.localScale.y * 1.5f, dmgText.GetComponent<DmgNumCtrl>().transform.localScale.z * 1.5f);
				}
				else
				{
					dmgText.GetComponent<DmgNumCtrl>().transform.localScale = new Vector3(dmgText.GetComponent<DmgNumCtrl>().transform.localScale.x * 1.2f, dmgText.GetComponent<DmgNumCtrl>().transform.localScale.y * 1.2f, dmgText.GetComponent<DmgNumCtrl>().transform.localScale.z * 1.2f);
				}
			}else if (isCritical)
			{
				dmgText.GetComponent<DmgNumCtrl>().text.color = new Color(1, 0.8f, 0, 1.0f);
				dmgText.GetComponent<DmgNumCtrl>().transform.localScale = new Vector3(dmgText.GetComponent<DmgNumCtrl>().transform.localScale.x * 1.2f, dmgText.GetComponent<DmgNumCtrl>().transform.localScale.y * 1.2f, dmgText.GetComponent<DmgNumCtrl>().transform.localScale.z * 1.2f);
			}
			else
			{
				dmgText.GetComponent<DmgNumCtrl>().text.color = new Color(1, 1, 1, 1.0f);
		    }
			
			Destroy(dmgText, 0.5f);
		}
	}


	/// <summary>
	/// Spawns a drop at firePos, set to the gold line's depth. Kind 0 is an item, kind 1 is gold,
	/// and any other kind matches neither branch and spawns nothing. A spawn sets dropFlag, which
	/// makes Die skip its next drop roll.
	/// </summary>
	private void DropItem(int dropKind)
	{

		Vector3 dropitemPos = firePos.position;
		dropitemPos.z = goldLine.position.z;
		
		if (dropKind == 0)
		{
			if(selectFlag == false)
			{
				// Tries a heart at dropHpRate, then a bullet item at dropBulletRate. With both
				// rates at 0.5, about 25% of calls end with neither.
				if(dropItemRate ==1)
					alwaysDropFlag = true;
				else 
					alwaysDropFlag = false;

				if(dropItem==null && Random.Range(0f,1f) <= dropHpRate){
					dropItem=heartPrefab;
				}
				if(dropItem==null && Random.Range(0f,1f) <= dropBulletRate){
					dropItem=itemBulletPrefab;
				}		
	
				selectFlag = true;
			}

			// When neither roll hit, an always-drop monster rolls the heart again and otherwise
			// falls back to the bullet item. Any other monster gets no item from this call.
			if (dropItem == null)
			{
				if(alwaysDropFlag == true){
					if(dropItem==null && Random.Range(0f,1f) <= dropHpRate){
						dropItem=heartPrefab;
					}
					if(dropItem==null ){
						dropItem=itemBulletPrefab;
					}
				}else
				DropItem(2);
			}
				
			if (dropItem != null)
			{
				Instantiate(dropItem, dropitemPos, Quaternion.identity);
				dropFlag = true;
			}
		}
			
	
		
		if (dropKind == 1)
		{
			if (dropItem == null)
			{
				// Random.Range with ints excludes the maximum, hence the +1. Min 10 and max 30
				// give 10 to 30 inclusive.
				myGold = Random.Range(myDropMinMoneyValue, myDropMaxMoneyValue + 1);
				
				// Huge drop: the roll is over 0 to 0.8, so a rate of 0.2 hits 25% of the time and
				// 0.8 or more always hits. A huge drop swaps in the coin pocket and multiplies the
				// gold by ten, so 10–30 becomes 100–300.
				if (Random.Range (0.0f,0.8f) <= dropHugeRate){
					dropItem = coinPocketPrefab;
					
					myGold *= 10;
					
				}else  dropItem = coinPrefab;
				
			
			}
			
			if (dropItem != null)
			{
				GameObject coin= (GameObject)Instantiate(dropItem, dropitemPos, Quaternion.identity);
				// The value rolled above is passed to the spawned coin.
				coin.GetComponent<CoinCtrl>().coinValue=myGold;
				dropFlag = true;
			}

			
		}
	}
	

	
	
	/// <summary>
	/// Plays one death sound picked by type. Types not listed here play nothing.
	/// </summary>
	private void diesound()
	{
		if(MONSTER_TYPE == "NINJA" || MONSTER_TYPE == "NINJARUNNER" || MONSTER_TYPE == "BLADEMAN"){
			SoundController.playSound(SoundController._SoundType.Mob_ManDead_1);
		}
		if(MONSTER_TYPE == "BOAT"){
			SoundController.playSound(SoundController._SoundType.Mob_MechanicDead_1);
		}
		if(MONSTER_TYPE == "RUMBLEBOOM"){
			SoundController.playSound(SoundController._SoundType.Mob_Explosion_1);
		}
		if(MONSTER_TYPE == "CATFISH" || MONSTER_TYPE == "FISH"){
			SoundController.playSound(SoundController._SoundType.Mob_FishDead_1);
		}
		if(MONSTER_TYPE == "NINJAGIRLRUNNER" || MONSTER_TYPE == "BLUENINJA"){
			SoundController.playSound(SoundController._SoundType.Mob_GirlDead_1);
		}
		if(MONSTER_TYPE == "MIDBOSS"){
			SoundController.playSound(SoundController._SoundType.Mob_HumanBossDead_1);
		}
	}
	/// <summary>
	/// Runs the death once, guarded by isDie. It shows the score on the manager for the current
	/// stage, plays the sound, rolls the item drop and then the gold drop, and starts a death per
	/// type. The critical pulse below sits outside the guard and can start on a later call.
	/// </summary>
	private void Die()
	{
		
		if (!isDie)
		{
			// The boss stage uses a different manager component on the same GameManager object.
			if( Constants.SELECTED_STAGE_NAME.Equals("scStage02_Boss")) {
				GameObject.Find ("GameManager").GetComponent<GameManagerCtrl2>().DispScore(myScore);
			}else{
				GameObject.Find ("GameManager").GetComponent<GameManager01>().DispScore(myScore);
			}
			
			diesound();
			
			
            isDie = true;
			// isDie is set before any drops or effects, so a repeat call from HitMonster cannot
			// reach this block again.
			mInterface.playDie();
			
			// The item roll comes first. If it spawns something, dropFlag is set and the gold roll
			// below is skipped.
			if (!dropFlag && dropItemRate != 0)
			{
				Debug.Log("MyItem Drop Rate : " + dropItemRate);
				dropRate = Random.Range(0.0f, 1.0f);
				if (dropRate <= dropItemRate)
				{
					Debug.Log("Item Drop In");
					DropItem(0);
				}
				else
				{
					Debug.Log("dropRate : " + dropRate + "Item Drop Fail : " + dropItemRate);
					DropItem(2);
				}
			}
			
			if (!dropFlag && dropGoldRate != 0)
			{
				Debug.Log("MyGold Drop Rate : " + dropGoldRate);
				// The gold roll is over 0 to 0.4, so a dropGoldRate of 0.1 drops 25% of the time
				// and 0.4 or more always drops.
				dropRate = Random.Range(0.0f, 0.4f);
				if (dropRate <= dropGoldRate)
				{
					DropItem(1);
				}
				else
				{
					Debug.Log("dropRate : " + dropRate + " Gold Rate Fail : " + dropGoldRate);
					DropItem(2);
				}
			}
			
			if (MONSTER_TYPE == "FISH")
			{
				// The fish's separate sprite is parented to this object and moved onto its
				// position before the die animation plays again.
				sprite.transform.parent = this.transform;
				sprite.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
				mInterface.playDie();
			}
			else if (MONSTER_TYPE != "LADY")
			{
				if (MONSTER_TYPE == ("NINJARUNNER") || MONSTER_TYPE == ("NINJAGIRLRUNNER"))
				{
					
					// The explosion's type field decides which of two die animations plays. The
					// monster is then thrown up and to the left with gravity on, for Update's
					// sinking logic.
					if (bigExplosion.GetComponent<RiderGunnerDead>().type == 1)
					{
						bigExplosion.GetComponent<tk2dAnimatedSprite>().Play("Leaf_die");
					}else
					{
						bigExplosion.GetComponent<tk2dAnimatedSprite>().Play("lotus_die");
					}
					
					playShadowDelete(1);
					
					animation.Stop();
					Destroy(bigExplosion, 1.5f);
					gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(-0.4f,0.8f,0.0f)*200);
					gameObject.GetComponent<Rigidbody>().useGravity = true;
					
				}else if (MONSTER_TYPE == ("BOAT"))
				{
					// The boat's parts are split apart: the decorative pieces are stopped and
					// hidden, and the hull and engine are thrown in opposite directions with
					// gravity on. An explosion, a camera shake and a wreck effect follow, each
					// removed after 1.1 s.
					boatOBJ[2].GetComponent<tk2dAnimatedSprite>().Stop();
					boatOBJ[0].animation.Stop();
					boatOBJ[2].GetComponent<MeshRenderer>().enabled = false;
					boatOBJ[0].GetComponent<MeshRenderer>().enabled = false;
					gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(-0.5f,0.8f,0.0f)*200);
					gameObject.GetComponent<Rigidbody>().useGravity = true;
					boatOBJ[1].GetComponent<Rigidbody>().AddForce(new Vector3(0.5f,0.8f,0.0f)*200);
					boatOBJ[1].GetComponent<Rigidbody>().useGravity = true;
					
					GameObject explosion = (GameObject)Instantiate(bigExplosion, new Vector3(transform.position.x, transform.position.y - 0.15f, transform.position.z-0.09f), transform.rotation);
					GameObject.Find("PlayerMainCamera").GetComponent<CameraCtrl>().shakeCamera(CameraCtrl._SHAKE_TYPE.NORMAL, 1);
					Destroy(explosion, 1.1f);
					
					
					GameObject wreck = (GameObject)Instantiate(boatDie, new Vector3(transform.position.x+0.18f, transform.position.y - 0.15f, transform.position.z), transform.rotation);
					Destroy(wreck, 1.1f);
					
				}else if (MONSTER_TYPE == ("RUMBLEBOOM"))
				{
					targetPossible = false;
					// The explosion spawned next receives the monster's bullet damage, and the
					// monster's own mesh is hidden.
					bulletPrefab.SetActive(false);
					
					GameObject explosion;
					Vector3 bang = transform.position;
					
					bang.y+=0.1f;
					bang.z-=0.3f;
					
					
					explosion = (GameObject)Instantiate(bigExplosion, bang, Quaternion.identity);
					
					explosion.GetComponent<RumbleBoomDie>().dmg=myBulletDmg;
					Destroy(explosion, 2.0f);
					
					gameObject.GetComponent<MeshRenderer>().enabled = false;
				}
			}

			setTargetPossible(false);
		}
		
		
		
		if (criticalDamegedFlag)
		{
			// scaleFlag limits the pulse to once: the monster grows by 1.5× on x and y over 0.3 s,
			// then iTween calls returnScale by name when done.
			if (!scaleFlag)
			{
				scaleFlag = true;
				originScale = gameObject.transform.localScale;
				Hashtable myHashtable = new Hashtable();
				myHashtable.Add("amount", new Vector3(1.5f, 1.5f, 1.0f));
				myHashtable.Add("time", 0.3f);
				myHashtable.Add("oncomplete","returnScale");
				
				iTween.ScaleBy(gameObject, myHashtable)	;	
			}
			
			
			
		}
	}
	
	/// <summary>
	/// Called by iTween through the oncomplete string, so renaming it breaks the callback. It
	/// restores the scale saved before the pulse, over 0.5 s.
	/// </summary>
	void returnScale()
	{
		iTween.ScaleTo(gameObject,originScale,0.5f);
	}
	
	/// <summary>
	/// Shoots only when the cooldown has passed, then sets the next allowed time fireDelay seconds
	/// ahead. These bullets keep the prefab's own damage and speed.
	/// </summary>
	public void fire()
	{
		bulletPosition = firePos.position;
		bulletPosition.z = 0.5314498f;
		if (Time.time > fireTime)
		{
			Instantiate(bulletPrefab, bulletPosition, Quaternion.identity);
			Instantiate(sparkPrefab, bulletPosition, firePos.rotation);
			fireTime = Time.time + fireDelay;
		}
	}
	/// <summary>
	/// Second shot from firePos2 half a second later. It pushes fireTime 10 s ahead, which blocks
	/// fire for that long.
	/// </summary>
	IEnumerator moleShot2nd(){
		yield return new WaitForSeconds(0.5f);
		Instantiate(bulletPrefab, firePos2.position, Quaternion.identity);
		Instantiate(sparkPrefab, firePos2.position, firePos2.rotation);
		fireTime = Time.time + 10;

	}
	
	IEnumerator fireTimeDelay(){
		yield return new WaitForSeconds(fireDelay);
		fireFlag = false;
	}
	
	/// <summary>
	/// Plays the shoot animation at once and starts the delayed bullet coroutine for the type: 0.07
	/// s for the blue ninja and girl rider, 0.6 s for the boat, and 1.1 s for all others.
	/// </summary>
	void Shot()
	{
		bool FireShot= false;
		if(FireShot == false){
			
			if(MONSTER_TYPE == ("BLUENINJA") || MONSTER_TYPE == "NINJAGIRLRUNNER")
			{  
				mInterface.playShoot();
				StartCoroutine(ShotBlueDelay());
				FireShot = true;
			}
			else if (MONSTER_TYPE == ("BOAT"))
			{
				mInterface.playShoot();
				StartCoroutine(BoatShotDelay());
				FireShot = true;
			}else{
				
				mInterface.playShoot();
				StartCoroutine(ShotDelay());
				FireShot = true;
			}
			
		}
		
	}
	
	/// <summary>
	/// Shoots straight away, with the table's damage and bullet speed, and restarts the fire
	/// cooldown.
	/// </summary>
	public void JumpShot(){
		
		bulletPosition = firePos.position;
		bulletPosition.z = 0.5314498f;
		GameObject cBullet = (GameObject) Instantiate(bulletPrefab, bulletPosition, Quaternion.identity);
		cBullet.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = myBulletDmg;
		cBullet.GetComponentInChildren<MobBulletCtrl>().bulletspeed= myBulletSpeed;
		Instantiate(sparkPrefab, bulletPosition, firePos.rotation);
		fireTime = Time.time + fireDelay;
	}
	
	/// <summary>
	/// Default delayed shot: one bullet with this monster's damage and speed, plus a muzzle spark.
	/// </summary>
	IEnumerator ShotDelay()
	{
		yield return new WaitForSeconds(1.1f);
		bulletPosition = firePos.position;
		bulletPosition.z = 0.5314498f;
		GameObject clone = (GameObject) Instantiate(bulletPrefab, bulletPosition, Quaternion.identity);
		clone.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = myBulletDmg;
		clone.GetComponentInChildren<MobBulletCtrl>().bulletspeed= myBulletSpeed;
		Instantiate(sparkPrefab, bulletPosition, firePos.rotation);
		fireTime = Time.time + fireDelay;

	}
	
	IEnumerator BoatShotDelay()
	{
		yield return new WaitForSeconds(0.6f);
		bulletPosition = firePos.position;
		bulletPosition.z = 0.5314498f;
		if (!boatShotFlag)
		{
			GameObject clone = (GameObject) Instantiate(bulletPrefab, bulletPosition, Quaternion.identity);
			clone.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = myBulletDmg;
			clone.GetComponentInChildren<MobBulletCtrl>().bulletspeed= myBulletSpeed;
			// All three bullets aim at firePos2 and differ only in ShootRota 2, 3 and 4.
			clone.GetComponent<MobBulletCtrl>().targetDir = firePos2.transform.position;
			clone.GetComponent<MobBulletCtrl>().ShootRota = 2;
			
			GameObject clone2= (GameObject) Instantiate(bulletPrefab, bulletPosition, Quaternion.identity);
			clone2.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = myBulletDmg;
			clone2.GetComponentInChildren<MobBulletCtrl>().bulletspeed= myBulletSpeed;
			clone2.GetComponent<MobBulletCtrl>().targetDir = firePos2.transform.position;
			clone2.GetComponent<MobBulletCtrl>().ShootRota = 3;
			
			GameObject clone3 = (GameObject) Instantiate(bulletPrefab, bulletPosition, Quaternion.identity);
			clone3.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = myBulletDmg;
			clone3.GetComponentInChildren<MobBulletCtrl>().bulletspeed= myBulletSpeed;
			clone3.GetComponent<MobBulletCtrl>().targetDir = firePos2.transform.position;
			clone3.GetComponent<MobBulletCtrl>().ShootRota = 4;
			
			Instantiate(sparkPrefab, bulletPosition, firePos.rotation);
			fireTime = Time.time + fireDelay;
			
			boatShotFlag = true;
		}else
		{
			GameObject clone = (GameObject) Instantiate(boatbullet, bulletPosition, Quaternion.identity);
			clone.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = myBulletDmg;
			clone.GetComponentInChildren<MobBulletCtrl>().bulletspeed= myBulletSpeed;
			Instantiate(sparkPrefab, bulletPosition, firePos.rotation);
			fireTime = Time.time + fireDelay;
			
			boatShotFlag = false;
		}

	}

	IEnumerator ShotBlueDelay()
	{
		yield return new WaitForSeconds(0.07f);
		bulletPosition = firePos.position;
		bulletPosition.z = 0.5314498f;
		GameObject clone = (GameObject) Instantiate(bulletPrefab, bulletPosition, Quaternion.identity);
		clone.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = myBulletDmg;
		clone.GetComponentInChildren<MobBulletCtrl>().bulletspeed= myBulletSpeed;
		Instantiate(sparkPrefab, bulletPosition, firePos.rotation);
		
		
		fireTime = Time.time + fireDelay;

	}

	/// <summary>
	/// Movement-driven idle and fire: it compares x with the previous call. With no movement it
	/// fires through fire, waiting 1 s the first time because fireTime starts at 0, and goes idle.
	/// With movement it starts the run animation once.
	/// </summary>
	private void running()
	{
		modeAttack = false;

		float diff = tr.position.x - firstPosition_X;
		firstPosition_X = tr.position.x;

		if (diff == 0)
		{
			if (!BossMopFlag)
			{
				if (fireTime == 0) fireTime = Time.time + 1.0f;
				fire();
			}
			
			Vector3 s = tr.localScale;
			tr.localScale = new Vector3(s.x, s.y, s.z);
			
			if (!isDie)
			{
				mInterface.playIdle();
			}
			
			isRunning = false;
		}
		else
		{
			if (!isRunning && !isDie)
			{
				mInterface.playRun();
				isRunning = true;
			}
		}
	}
	
	public void playEvent()
	{
		if (MONSTER_TYPE.Equals("LADY"))
		{
			mInterface.playCustom("Mob4_dance");
		}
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
		if(gameObject != null)	{
			Destroy(gameObject, 0.1f);
		}
	}
	
	/// <summary>
	/// Turns off attack mode and shows the shadow. A nonzero d multiplies the x scale, so -1 flips
	/// the facing and 1 keeps it, and starts running.
	/// </summary>
	public void setDirection(int d)
	{
		modeAttack = false;
        playShadowDelete(0);
				
		if (d != 0)
		{
			Vector3 s = tr.localScale;
			tr.localScale = new Vector3(s.x * d, s.y, s.z);
			mInterface.playRun();
		}
	}
	
	/// <summary>
	/// Shows the shadow. a of 0 stops attacking and idles, while any other value turns on attack
	/// mode for Update. A dead monster is left unchanged apart from the shadow.
	/// </summary>
	public void setIdle(int a)
	{
        playShadowDelete(0);

		if (a == 0 && !isDie)
		{
			modeAttack = false;
			mInterface.playIdle();
		}
		else
        
        if (a!=0 && !isDie)
		{
			modeAttack = true;
		}
	}


	/// <summary>
	/// Every type but BLADEMAN can front-jump. The shadow is hidden during the jump.
	/// </summary>
	public void playFrontJump()
	{
		if (!MONSTER_TYPE.Equals("BLADEMAN") && !isDie)
		{
			modeAttack = false;
            playShadowDelete(1);

			mInterface.playJump();
		}
	}

	/// <summary>
	/// Only the two ninja types have a left jump. d multiplies the x scale the same way as in
	/// setDirection.
	/// </summary>
	public void playLeftJump(int d)
	{
		modeAttack = false;

		if (MONSTER_TYPE.Equals("NINJA")&& !isDie)
		{
			Vector3 s = tr.localScale;
			tr.localScale = new Vector3(s.x * d, s.y, s.z);
			
            playShadowDelete(1);
			mInterface.playCustom("Mop1_leftjump");
		}
		
		if (MONSTER_TYPE.Equals("BLUENINJA")&& !isDie)
		{
			Vector3 s = tr.localScale;
			tr.localScale = new Vector3(s.x * d, s.y, s.z);
			
			playShadowDelete(1);
			mInterface.playCustom("Mop3_leftjump");
		}
	}
	
	/// <summary>
	/// Only the four ninja-family types have a shadow, so monsterShadow must be assigned for them
	/// alone. d of 1 hides it and any other value shows it.
	/// </summary>
	public void playShadowDelete(int d)
	{
		if (MONSTER_TYPE.Equals("NINJA") || MONSTER_TYPE.Equals("NINJARUNNER") || MONSTER_TYPE.Equals("BLUENINJA") || MONSTER_TYPE.Equals("NINJAGIRLRUNNER"))
        {
            if (d == 1)
            {
                monsterShadow.SetActive(false);
            }
            else
            {
                monsterShadow.SetActive(true);
            }
		}

	}
	
	
	public void playMidBossIdle()
	{
		mInterface.playIdle();
	}
	
	public void playMidBossJump()
	{
		mInterface.playJump();
	}
	
	/// <summary>
	/// Type 1 plays the mid-boss's second attack animation, and any other type plays the standard
	/// shoot.
	/// </summary>
	public void playMidBossAttack(int type)
	{		
		if(type==1){
			mInterface.playCustom("MidBoss_attack_2");
		}else{
			mInterface.playShoot();
		}		
		
	}
	
}
