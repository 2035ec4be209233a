/*
 * Drives one enemy projectile whose sound, motion and impact are chosen by the mode string. Start
 * plays a fire sound and finds the player body by name. Then, per mode, it either moves the object
 * toward targetDir with an iTween MoveTo, or gives its rigidbody a launch velocity from
 * BallisticVel, with ShootRota shifting the aim for spread shots. Update compares the projectile's
 * height with targetDir.y and calls destory, which spawns a short-lived bulletChip and removes the
 * projectile; a finished tween calls destory or notDestroy by name. In BONE mode, notDestroy
 * reveals bulletChip, dleay waits, and Update then fades the bone sprite until the object is
 * destroyed.
 */
using UnityEngine;
using System.Collections;

public class MobBulletCtrl : MonoBehaviour {
	public GameObject bullet;
	public GameObject bulletChip;
	public GameObject explosionEffect;
	/// <summary>
	/// Compared with string Equals, so it must be non-null and match exactly, case included; an
	/// unlisted value gets no sound and no motion in Start.
	/// </summary>
	public string mode;
	/// <summary>
	/// Only index 0 is ever filled, with PlayerBody_0 looked up in Start.
	/// </summary>
	private GameObject[] target;
	private Transform myTr;
	/// <summary>
	/// Looked up only for SPIDER and ST3BOSSHEAD and stays null in every other mode.
	/// </summary>
	private Transform groundPosition;
	/// <summary>
	/// BREATH damage, read before flight and handed to the impact chip's st04BossBoom, because the
	/// projectile itself is destroyed on impact.
	/// </summary>
	private int bulletPowerSave;
	/// <summary>
	/// Set by dleay; from then on Update lowers the bone's alpha every frame.
	/// </summary>
	private bool aDestroy;
	/// <summary>
	/// Assigned only in notDestroy, so Update may read it only after aDestroy is set.
	/// </summary>
	private tk2dSprite bone;
	private Color boneColor;
	
	/// <summary>
	/// The mode groups do not overlap, so at most one sound plays; BONE, BREATH and BOSS_SMALL play
	/// none.
	/// </summary>
	void fireSound(){
		
		if(mode.Equals("LASER")||mode.Equals("SPIDER")||mode.Equals("BULLET")||mode.Equals("ST3BOSSHEAD")||mode.Equals("WAGONBULLET")){
			SoundController.playSound(SoundController._SoundType.Mob_Gun_1);
		}
		if(mode.Equals("BULLETSURIKEN")||mode.Equals("BOOM")){
			SoundController.playSound(SoundController._SoundType.Mob_Shuriken_1);
		}
		if(mode.Equals("ARROW")||mode.Equals("SPEAR")){
			SoundController.playSound(SoundController._SoundType.Mob_Arrow_1);
		}
		if(mode.Equals("GHOSTFIRE")){
			SoundController.playSound(SoundController._SoundType.Mob_GhostFire_1);
		}		
		if(mode.Equals("BLADE")){
			SoundController.playSound(SoundController._SoundType.Mob_Sword_1);
		}
		if(mode.Equals("ST3BOSSEYE")){
			SoundController.playSound(SoundController._SoundType.Mob_Laser1_1);
		}
	}
	/// <summary>
	/// Spread index set by the spawner; its meaning differs per mode, e.g. in BULLET 1 moves the
	/// target 0.5 left and 2 moves it 0.5 right.
	/// </summary>
	public int ShootRota;
	/// <summary>
	/// Tween destination and the reference height for Update's impact checks; modes that do not
	/// overwrite it from the player's position rely on the spawner setting it.
	/// </summary>
	public Vector3 targetDir;
	/// <summary>
	/// iTween speed for tweened modes, but a divisor of the ballistic velocity for ARROW and SPEAR.
	/// </summary>
	public float bulletspeed=4.0f;
	
	// Use this for initialization
	void Start () {
		fireSound();
		if(mode.Equals("SPIDER")){
			groundPosition=GameObject.Find("Rail").transform;
		}
		if(mode.Equals("ST3BOSSHEAD")){
			groundPosition=GameObject.Find("HeadBulletPosition").transform;
		}
		myTr=transform;
		target=new GameObject[3];
		target[0]=GameObject.Find("PlayerBody_0");
		
		// These modes aim at where the player stands at spawn time and do not follow the player
		// afterwards.
		if(mode.Equals("BULLET")||mode.Equals("BULLETSURIKEN")||mode.Equals("BOOM")||mode.Equals("GHOSTFIRE")||mode.Equals("BREATH")){
			targetDir=target[0].transform.position;
		}
		
		// Applied to every mode; SPIDER lowers it once more below.
		targetDir.y-=0.1122538f;
		if(mode.Equals("BULLET")){
			Hashtable tmpHash=new Hashtable();
			
			switch(ShootRota){
				
				case 0:{
					break;
				}
				case 1:{
					targetDir.x-=0.5f;
					break;
				}
				case 2:{
					targetDir.x+=0.5f;
					break;
				}
				default:break;
			}
			// oncomplete names a method that iTween invokes on this object when the move ends, so
			// the tween itself triggers impact. For example, a player at x=1.0 with ShootRota 1
			// gives a target x of 0.5.
			tmpHash.Add("islocal",true);
			tmpHash.Add("easetype",iTween.EaseType.linear);
			tmpHash.Add("oncomplete","destory");
			tmpHash.Add("position",targetDir);
			tmpHash.Add("speed",bulletspeed);
			iTween.MoveTo(gameObject,tmpHash);
		}
		
		if(mode.Equals("LASER")){
			Hashtable tmpHash=new Hashtable();
			
			switch(ShootRota){
				
				case 0:{
					break;
				}
				case 1:{
					targetDir.x-=0.5f;
					break;
				}
				case 2:{
					targetDir.x+=0.5f;
					break;
				}
				default:break;
			}
			tmpHash.Add("islocal",true);
			tmpHash.Add("easetype",iTween.EaseType.linear);
			tmpHash.Add("oncomplete","destory");
			tmpHash.Add("position",targetDir);
			tmpHash.Add("speed",bulletspeed);
			iTween.MoveTo(gameObject,tmpHash);
			
			
		}
		
		if(mode.Equals("GHOSTFIRE")){
			Hashtable tmpHash=new Hashtable();
			tmpHash.Add("islocal",true);
			tmpHash.Add("easetype",iTween.EaseType.linear);
			tmpHash.Add("oncomplete","destory");
			tmpHash.Add("position",targetDir);
			tmpHash.Add("speed",bulletspeed);
			iTween.MoveTo(gameObject,tmpHash);
		}else if(mode.Equals("SPIDER")){
			
			// SPIDER pins z to the Rail. Here rota 0 shifts left and 1 shifts right, only rota 2
			// sets islocal, and any other value raises the speed to 5.
			targetDir.y-=0.1122538f;
			targetDir.z=groundPosition.position.z;
			Hashtable tmpHash=new Hashtable();
			switch(ShootRota){
			case 0:{
				targetDir.x-=0.5f;
				break;
			}
			case 1:{
				targetDir.x+=0.5f;
				break;
			}
			case 2:{
				tmpHash.Add("islocal",true);
				break;
			}
			default:{
				bulletspeed=5.0f;
				break;
			}
			}
			tmpHash.Add("easetype",iTween.EaseType.linear);
			tmpHash.Add("oncomplete","destory");
			tmpHash.Add("position",targetDir);
			tmpHash.Add("speed",bulletspeed);
			iTween.MoveTo(gameObject,tmpHash);
		}else if(mode.Equals("BLADE")){
			// BLADE has no oncomplete, so its removal depends on Update's height check; the
			// 75-degree launch speed is divided by 2.5.
			targetDir=target[0].transform.position;
			Hashtable tmpHash=new Hashtable();
			tmpHash.Add("islocal",true);
			tmpHash.Add("easetype",iTween.EaseType.linear);
			tmpHash.Add("speed",bulletspeed);
			iTween.ScaleBy(gameObject,tmpHash);
			rigidbody.velocity=BallisticVel(targetDir,75)/2.5f;
		}else if(mode.Equals("ST3BOSSEYE")){
			Hashtable tmpHash=new Hashtable();
			// Overrides any speed set on the prefab.
			bulletspeed=5.0f;
			tmpHash.Add("islocal",true);
			tmpHash.Add("easetype",iTween.EaseType.linear);
			tmpHash.Add("oncomplete","destory");
			tmpHash.Add("position",targetDir);
			tmpHash.Add("speed",bulletspeed);
			iTween.MoveTo(gameObject,tmpHash);
		}	else if(mode.Equals("ST3BOSSHEAD")){
			Hashtable tmpHash=new Hashtable();
			// ST3BOSSHEAD puts the target 0.3 above HeadBulletPosition and spreads x by -2, -1, +1
			// or +2 for rota 0, 1, 2 and any other value.
			switch(ShootRota){
			case 0:{
				targetDir.y=groundPosition.position.y+0.3f;
				
				targetDir.x-=2.0f;
				break;
			}
			case 1:{
				targetDir.y=groundPosition.position.y+0.3f;
				
				targetDir.x-=1.0f;
				break;
			}
			case 2:{
				targetDir.y=groundPosition.position.y+0.3f;
				
				targetDir.x+=1.0f;
				break;
			}
			default:
				{
				targetDir.y=groundPosition.position.y+0.3f;
				
				targetDir.x+=2.0f;
				break;
				}
			}
			tmpHash.Add("islocal",true);
			tmpHash.Add("easetype",iTween.EaseType.linear);
			tmpHash.Add("oncomplete","destory");
			tmpHash.Add("position",targetDir);
			tmpHash.Add("speed",bulletspeed);
			iTween.MoveTo(gameObject,tmpHash);
		}else if(mode.Equals("BULLETSURIKEN")){
			Hashtable tmpHash=new Hashtable();
			tmpHash.Add("islocal",true);
			tmpHash.Add("easetype",iTween.EaseType.linear);
			tmpHash.Add("oncomplete","destory");
			tmpHash.Add("position",targetDir);
			tmpHash.Add("speed",bulletspeed);
			iTween.MoveTo(gameObject,tmpHash);
		}else if(mode.Equals("BONE")){
			Hashtable tmpHash=new Hashtable();
			tmpHash.Add("islocal",true);
			tmpHash.Add("easetype",iTween.EaseType.linear);
			// The tween end calls notDestroy, so the bone stays in the scene for the fade
			// sequence.
			tmpHash.Add("oncomplete","notDestroy");
			tmpHash.Add("position",targetDir);
			tmpHash.Add("speed",bulletspeed);
			iTween.MoveTo(gameObject,tmpHash);
		}else if(mode.Equals("BREATH")){
			// GetComponentInChildren also searches this object, so the damage component may sit on
			// the root or on a child.
			bulletPowerSave=gameObject.GetComponentInChildren<BulletDmgCtrl>().bulletDmg;
			targetDir.y-=0.1f;
			Hashtable tmpHash=new Hashtable();
			tmpHash.Add("islocal",true);
			tmpHash.Add("easetype",iTween.EaseType.linear);
			tmpHash.Add("oncomplete","destory");
			tmpHash.Add("position",targetDir);
			tmpHash.Add("speed",bulletspeed);
			iTween.MoveTo(gameObject,tmpHash);
		}else if(mode.Equals("WAGONBULLET")){
			Hashtable tmpHash=new Hashtable();
			tmpHash.Add("islocal",true);
			tmpHash.Add("easetype",iTween.EaseType.linear);
			tmpHash.Add("oncomplete","destory");
			// Rota 0 shifts the target 0.5 left, 1 keeps it, and any other value shifts it 0.5
			// right.
			switch(ShootRota){
			case 0:
			{
				targetDir.x-=0.5f;
				tmpHash.Add("position",targetDir);
				tmpHash.Add("speed",bulletspeed);
				iTween.MoveTo(gameObject,tmpHash);
				break;
			}
			case 1:{
				tmpHash.Add("position",targetDir);
				tmpHash.Add("speed",bulletspeed);
		 		iTween.MoveTo(gameObject,tmpHash);
				break;
			}
			default:
				{
				targetDir.x+=0.5f;
				tmpHash.Add("position",targetDir);
				tmpHash.Add("speed",bulletspeed);
				iTween.MoveTo(gameObject,tmpHash);
				break;
				}
			}
		}else if(mode.Equals("ARROW")){
			Hashtable tmpHash=new Hashtable();
			tmpHash.Add("islocal",true);
			tmpHash.Add("easetype",iTween.EaseType.linear);
			
			// Each case pulls the arrow 4 units back in z and launches it at 70 degrees; dividing
			// by bulletspeed means that with 4.0 it leaves at a quarter of BallisticVel's speed.
			switch(ShootRota){
			case 0:
				targetDir=target[0].transform.position;
				transform.position-=new Vector3(0,0,4.0f);
				tmpHash.Add("amount",new Vector3(2.5f,2.5f,2.5f));
				tmpHash.Add("speed",bulletspeed);
				iTween.ScaleBy(gameObject,tmpHash);
				rigidbody.velocity=BallisticVel(targetDir,70)/bulletspeed;
				break;
			case 1:				
				targetDir=target[0].transform.position;
				targetDir.x+=1;
				transform.position-=new Vector3(0,0,4.0f);
				tmpHash.Add("amount",new Vector3(2.5f,2.5f,2.5f));
				tmpHash.Add("speed",bulletspeed);
				iTween.ScaleBy(gameObject,tmpHash);
				rigidbody.velocity=BallisticVel(targetDir,70)/bulletspeed;
				break;
			default:
				targetDir=target[0].transform.position;
				targetDir.x-=1;
				transform.position-=new Vector3(0,0,4.0f);
				tmpHash.Add("amount",new Vector3(2.5f,2.5f,2.5f));
				tmpHash.Add("speed",bulletspeed);
				iTween.ScaleBy(gameObject,tmpHash);
				rigidbody.velocity=BallisticVel(targetDir,70)/bulletspeed;
				break;
			}
		}else if(mode.Equals("SPEAR")){
			Hashtable tmpHash=new Hashtable();
			tmpHash.Add("islocal",true);
			tmpHash.Add("easetype",iTween.EaseType.linear);
			// Cases 0 and the default arc toward the player; cases 1 to 4 tween to targetDir, with
			// 2 and 4 shifted 0.5 and tilted 20 degrees toward their side.
			switch(ShootRota){
			case 0:
			{	
				targetDir=target[0].transform.position;
				tmpHash.Add("amount",new Vector3(2.5f,2.5f,2.5f));
				tmpHash.Add("speed",bulletspeed);
				iTween.ScaleBy(gameObject,tmpHash);
				transform.position+=new Vector3(0,0,targetDir.z-2.0f);
				rigidbody.velocity=BallisticVel(targetDir,75)/bulletspeed;
				break;
			}
			case 1:{
				gameObject.GetComponentInChildren<tk2dAnimatedSprite>().Stop();
				tmpHash.Add("position",targetDir);
				tmpHash.Add("speed",bulletspeed);
				tmpHash.Add("oncomplete","destory");
				iTween.MoveTo(gameObject,tmpHash);
				// The negative y scale flips the sprite vertically.
				transform.localScale=new Vector3(1.497023f,-1.497023f,1.497023f);
				break;
			}
			case 2:{
				targetDir.x-=0.5f;
				transform.Rotate(Vector3.forward*-20);
				tmpHash.Add("position",targetDir);
				tmpHash.Add("speed",bulletspeed);
				tmpHash.Add("oncomplete","destory");
		 		iTween.MoveTo(gameObject,tmpHash);
				break;
			}
			case 3:{
				tmpHash.Add("position",targetDir);
				tmpHash.Add("speed",bulletspeed);
				tmpHash.Add("oncomplete","destory");
		 		iTween.MoveTo(gameObject,tmpHash);
				break;
			}
			
			case 4:{
				targetDir.x+=0.5f;
				transform.Rotate(Vector3.forward*20);
				tmpHash.Add("position",targetDir);
				tmpHash.Add("speed",bulletspeed);
				tmpHash.Add("oncomplete","destory");
		 		iTween.MoveTo(gameObject,tmpHash);
				break;
			}
			default:
				targetDir=target[0].transform.position;
				tmpHash.Add("amount",new Vector3(2.5f,2.5f,2.5f));
				tmpHash.Add("speed",bulletspeed);
				iTween.ScaleBy(gameObject,tmpHash);
				rigidbody.velocity=BallisticVel(targetDir,75)/bulletspeed;
				break;
			}
		}else if(mode.Equals("BOOM")){
			Hashtable tmpHash=new Hashtable();
			tmpHash.Add("islocal",true);
			tmpHash.Add("easetype",iTween.EaseType.linear);
			// The target is moved 3 in z and raised 0.8 before the 75-degree launch, which is
			// divided by 3; the scale animation uses only hashScale.
			targetDir.z+=3.0f;
			targetDir.y+=0.8f;
			Hashtable hashScale=new Hashtable();
			hashScale.Add("amount",new Vector3(2.5f,2.5f,2.5f));
			tmpHash.Add("speed",bulletspeed);
			iTween.ScaleBy(gameObject,hashScale);
			rigidbody.velocity=BallisticVel(targetDir,75)/3.0f;
		}else if(mode.Equals("BOSS_SMALL")){
		}
	}
	
	
	/// <summary>
	/// Spawns the impact chip for the mode, then always destroys the projectile, even when
	/// bulletChip is null. Chip lifetimes are 0.8 s for ST3BOSSEYE (at targetDir, 0.2 right), 1.5 s
	/// for GHOSTFIRE, 1.9 s for BREATH and 0.2 s for every other mode.
	/// </summary>
	void destory(){
		if(bulletChip!=null){
			if(mode.Equals("ST3BOSSEYE")){
				Vector3 chipPos=targetDir;
				chipPos.x+=0.2f;
				GameObject tmpChip=(GameObject)Instantiate(bulletChip,chipPos,Quaternion.identity);
				tmpChip.transform.localScale=new Vector3(1f,1f,1f);
				// The camera is found by name on each impact, so an object named PlayerMainCamera
				// with CameraCtrl must exist.
				GameObject.Find("PlayerMainCamera").GetComponent<CameraCtrl>().shakeCamera(CameraCtrl._SHAKE_TYPE.NORMAL,0.3f);
				Destroy(tmpChip,0.8f);
			}else if(mode.Equals("GHOSTFIRE")){
				Vector3 chipPos=transform.position;
				GameObject tmpChip=(GameObject)Instantiate(bulletChip,chipPos,Quaternion.identity);
				tmpChip.transform.localScale=new Vector3(1f,1f,1f);
				GameObject.Find("PlayerMainCamera").GetComponent<CameraCtrl>().shakeCamera(CameraCtrl._SHAKE_TYPE.NORMAL,0.3f);
				Destroy(tmpChip,1.5f);
			}else if(mode.Equals("BREATH")){
				Vector3 chipPos=transform.position;
				GameObject tmpChip=(GameObject)Instantiate(bulletChip,chipPos,Quaternion.identity);
				tmpChip.GetComponent<st04BossBoom>().bulletDmg=bulletPowerSave;
				tmpChip.transform.localScale=new Vector3(1f,1f,1f);
				GameObject.Find("PlayerMainCamera").GetComponent<CameraCtrl>().shakeCamera(CameraCtrl._SHAKE_TYPE.NORMAL,1.5f);
				Destroy(tmpChip,1.9f);
			}else{
				Vector3 chipPos=myTr.position;
				// A fixed depth, so default chips all appear on the same z plane whatever the
				// projectile's z.
				chipPos.z=-3.666212f;
				GameObject tmpChip=(GameObject)Instantiate(bulletChip,chipPos,Quaternion.identity);
				
				Destroy(tmpChip,0.2f);
			}
		}
		Destroy(gameObject);
	}
	/// <summary>
	/// bulletChip must be assigned here, because it is used without a null check; its current
	/// colour is cached for the fade in Update.
	/// </summary>
	void notDestroy(){
		if(explosionEffect!=null)
			explosionEffect.SetActive(false);
		bulletChip.SetActive(true);
		bone=bulletChip.GetComponent<tk2dSprite>();
		boneColor=bone.color;
		StartCoroutine(dleay(2));
	}
	
	/// <summary>
	/// After the wait it schedules destruction 1.5 s later and starts the fade. When
	/// explosionEffect is assigned, it first disables the child BoxCollider so the fading bone
	/// stops colliding.
	/// </summary>
	IEnumerator dleay(float time) {
        yield return new WaitForSeconds(time);
		if(explosionEffect!=null){
			gameObject.GetComponentInChildren<BoxCollider>().enabled=false;
				Destroy(gameObject,1.5f);
				aDestroy=true;
		}else{
			Destroy(gameObject,1.5f);
			aDestroy=true;
		}
    }
	
	bool destoryFlag;
	void Update () {
		if(aDestroy){
			// This depends on frame rate: from alpha 1 it drops below zero on the 12th frame (1 -
			// 12 * 0.09 = -0.08).
			boneColor.a-=0.09f;
			bone.color=boneColor;
		}
		// Explodes once the projectile falls 0.9 below targetDir.y; the effect instance is
		// destroyed after 0.7 s.
		if(mode.Equals("BOSS_SMALL")){
			if(!destoryFlag){
				if(myTr.position.y<=targetDir.y-0.9f){
					Destroy(Instantiate(explosionEffect,myTr.position,Quaternion.Euler(0,0,0)),0.7f);
					Destroy(gameObject);
					destoryFlag=true;
				}
			}
		}else if(mode.Equals("BOOM")){
			// Adds a -0.08 z step each frame on top of the rigidbody motion.
			transform.position+=new Vector3(0,0,-0.08f);
			if(!destoryFlag){
				if(myTr.position.y<=targetDir.y-0.9f){
					GameObject tmpBoom=((GameObject)Instantiate(explosionEffect,myTr.position,Quaternion.Euler(0,0,0)));
					tmpBoom.transform.localScale+=new Vector3(0.8f,0.8f,0.8f);
					Destroy(tmpBoom,0.7f);
					Destroy(gameObject);
					destoryFlag=true;
				}
			}
		}else if(mode.Equals("ST3BOSSEYE")){
			if(!destoryFlag){
				
				// The threshold sits 0.05 above the target height, unlike the other modes, which
				// wait until the projectile is below it.
				if(myTr.position.y<=targetDir.y+0.05f){
					destory();
					destoryFlag=true;
				}
			}
		}else{
			if(!destoryFlag){	
				// destoryFlag stops a second call, since Destroy only removes the object at the
				// end of the frame.
				if(myTr.position.y<=targetDir.y-0.25f){
					destory();
					destoryFlag=true;
				}
			}
		}
	}

	public void changeBulletColor(int num){
	}
	

	/// <summary>
	/// Returns a launch velocity that lands at the target under Physics.gravity at the given
	/// elevation. For example, with a horizontal distance of 4, a 45-degree angle, no height
	/// difference and g of 9.81, dir becomes (4,4) and the speed is sqrt(4*9.81/1), about 6.26. If
	/// the target lies far enough below, dist turns negative and Mathf.Sqrt returns NaN.
	/// </summary>
	private Vector3 BallisticVel(Transform target, float angle) {
        Vector3 dir = target.position - transform.position;  // get target direction
        float h = dir.y;  // get height difference
        dir.y = 0;  // retain only the horizontal direction
        float dist = dir.magnitude ;  // get horizontal distance
        float a = angle * Mathf.Deg2Rad;  // convert angle to radians
        dir.y = dist * Mathf.Tan(a);  // set dir to the elevation angle
        dist += h / Mathf.Tan(a);  // correct for small height differences
     // calculate the velocity magnitude
        float vel = Mathf.Sqrt(dist * Physics.gravity.magnitude / Mathf.Sin(2 * a));
        return vel * dir.normalized;
    }
	
	
	/// <summary>
	/// Uses the same arithmetic as the Transform overload, taking a world point; Start and both
	/// shoot methods call this version.
	/// </summary>
	private Vector3 BallisticVel(Vector3 target, float angle) {
        Vector3 dir = target - transform.position;  // get target direction
        float h = dir.y;  // get height difference
        dir.y = 0;  // retain only the horizontal direction
        float dist = dir.magnitude ;  // get horizontal distance
        float a = angle * Mathf.Deg2Rad;  // convert angle to radians
        dir.y = dist * Mathf.Tan(a);  // set dir to the elevation angle
        dist += h / Mathf.Tan(a);  // correct for small height differences
     // calculate the velocity magnitude
        float vel = Mathf.Sqrt(dist * Physics.gravity.magnitude / Mathf.Sin(2 * a));
        return vel * dir.normalized;
    }
	
	/// <summary>
	/// Relaunches in a 45-degree arc to the given x at targetDir's y and z, at full BallisticVel
	/// speed, while growing 2.5 times over 2.5 s.
	/// </summary>
	public void shootToPosition(float x){
		
		Hashtable tmpHash=new Hashtable();
		tmpHash.Add("amount",new Vector3(2.5f,2.5f,2.5f));
		tmpHash.Add("time",2.5f);
		iTween.ScaleBy(gameObject,tmpHash);
		
		Vector3 tmp=new Vector3(x,targetDir.y,targetDir.z);
		rigidbody.velocity=BallisticVel(tmp,45)/1;
	}
	/// <summary>
	/// A flatter 10-degree arc; dividing by 0.5 doubles the speed, and sin(20 degrees) of about
	/// 0.342 already makes the base speed sqrt(d*g/0.342).
	/// </summary>
	public void shootDirectToPosition(float x){
		
		Hashtable tmpHash=new Hashtable();
		tmpHash.Add("amount",new Vector3(2.5f,2.5f,2.5f));
		tmpHash.Add("time",5.5f);
		iTween.ScaleBy(gameObject,tmpHash);
		
		Vector3 tmp=new Vector3(x,targetDir.y,targetDir.z);
		rigidbody.velocity=BallisticVel(tmp,10)/0.5f;
	}
	
	
	
}
