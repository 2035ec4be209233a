/*
 * Maps MonsterInterface calls onto Mop2 clips of a tk2dAnimatedSprite, whose scale the constructor
 * sets to 3. Jump and left jump reuse the idle clip, and playCustom plays any non-empty clip name.
 */
using UnityEngine;

public class MonsterBladeMan : MonsterInterface {
	private tk2dAnimatedSprite sprite;
	public int hp = 250;
	
	public float fireDelay = 2.0f;
	public MonsterBladeMan(tk2dAnimatedSprite s)
	{
		sprite = s;
		sprite.scale = new Vector3(3f,3f,3f);
	}
	public void playIdle()
	{
		sprite.Play("Mop2_idle");
	}
	

	public void playShoot()
	{
		sprite.Play("Mop2_shot");
	}
	
	public void playRun()
	{
		sprite.Play("Mop2_run");
	}
	
	public void playDie()
	{
		sprite.Play("Mop2_die");
	}

	public void playJump()
	{
		sprite.Play("Mop2_idle");
	}
	
	public void playLeftJump()
	{
		sprite.Play("Mop2_idle");
	}

	public void playCustom(string name)
	{
		if(name.Equals(string.Empty))
		{
			return;
		}
		sprite.Play(name);
	}
	
}
