/*
 * Maps MonsterInterface calls onto a tk2d animator for a zombie holding hp 60 and fireDelay 2;
 * each state has its own Mop03 clip, idle uses Mop03_Run2, and playCustom skips empty names.
 */
using UnityEngine;

public class MonsterZombie : MonsterInterface {
	
	private tk2dSpriteAnimator sprite;
	public int hp = 60;
	public float fireDelay = 2f;
	
	public MonsterZombie(tk2dSpriteAnimator s)
	{
		sprite = s;
	}
	public void playIdle()
	{
		sprite.Play("Mop03_Run2");
	}
	public void playShoot()
	{
		sprite.Play("Mop03_Att");
	}
	public void playRun()
	{
		sprite.Play("Mop03_Run");
	}
	public void playDie()
	{
		sprite.Play("Mop03_Die");
	}
	public void playJump()
	{
		sprite.Play("Mop03_Jump");
	}
	
	public void playCustom(string name)
	{
		if(name.Equals(string.Empty)) return;
		sprite.Play(name);
	}
}
