/*
 * Maps MonsterInterface calls onto a tk2d animator for a turret holding hp 200 and fireDelay 2;
 * every named state plays Mob5_Idle, and playCustom plays any clip name except an empty one.
 */
using UnityEngine;

public class MonsterTurret : MonsterInterface {
	
	private tk2dSpriteAnimator sprite;
	public int hp = 200;
	public float fireDelay = 2f;
	
	public MonsterTurret(tk2dSpriteAnimator s)
	{
		sprite = s;
	}
	public void playIdle()
	{
		sprite.Play("Mob5_Idle");
	}
	public void playShoot()
	{
		sprite.Play("Mob5_Idle");
	}
	public void playRun()
	{
		sprite.Play("Mob5_Idle");
	}
	public void playDie()
	{
		sprite.Play("Mob5_Idle");
	}
	public void playJump()
	{
		sprite.Play("Mob5_Idle");
	}
	
	public void playCustom(string name)
	{
		if(name.Equals(string.Empty)) return;
		sprite.Play(name);
	}
}
