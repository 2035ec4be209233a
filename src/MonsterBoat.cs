/*
 * Maps MonsterInterface calls onto Mop5 clips of a tk2dAnimatedSprite, whose scale the constructor
 * sets to 2. Jump reuses the idle clip, and playCustom ignores an empty name.
 */
using UnityEngine;

public class MonsterBoat : MonsterInterface 
{
	private tk2dAnimatedSprite sprite;
	public int hp = 700;
	
	public float fireDelay = 2.0f;
	public MonsterBoat(tk2dAnimatedSprite s)
	{
		sprite = s;
		sprite.scale = new Vector3(2f,2f,2f);
	}
	public void playIdle()
	{
		sprite.Play("Mop5_idle");
		
	}
	
	public void playShoot()
	{
		sprite.Play("Mop5_shot");
	}
	
	public void playRun()
	{
		sprite.Play("Mop5_run");
	}
	
	public void playDie()
	{
		sprite.Play("Mop5_die");
	}

	public void playJump()
	{
		sprite.Play("Mop5_idle");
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
