/*
 * Maps MonsterInterface calls onto Mop3 clips of a tk2dAnimatedSprite, scaling it to 2 on
 * construction. Unlike MonsterBlueNinjaRunner, it has its own left-jump clip, and playCustom
 * ignores an empty name.
 */
using UnityEngine;

public class MonsterBlueNinja : MonsterInterface 
{
	private tk2dAnimatedSprite sprite;
	public int hp = 40;
	
	public float fireDelay = 1.0f;
	public MonsterBlueNinja(tk2dAnimatedSprite s)
	{
		sprite = s;
		sprite.scale = new Vector3(2f,2f,2f);
	}
	public void playIdle()
	{
		sprite.Play("Mop3_idle");
		
	}
	
	public void playShoot()
	{
		sprite.Play("Mop3_shot");
	}
	
	public void playRun()
	{
		sprite.Play("Mop3_run");
	}
	
	public void playDie()
	{
		sprite.Play("Mop3_die");
	}

	public void playJump()
	{
		sprite.Play("Mop3_jump");
	}

	public void playLeftJump()
	{
		sprite.Play("Mop3_leftjump");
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
