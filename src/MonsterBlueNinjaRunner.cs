/*
 * Plays the same Mop3 clips as MonsterBlueNinja but leaves the sprite's scale unchanged and has no
 * left jump. An empty name passed to playCustom is ignored.
 */
using UnityEngine;

public class MonsterBlueNinjaRunner : MonsterInterface {
	private tk2dAnimatedSprite sprite;

	public int hp = 100;
	
	public float fireDelay = 2.0f;
	public MonsterBlueNinjaRunner(tk2dAnimatedSprite s)
	{
		sprite = s;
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

	public void playCustom(string name)
	{
		if(name.Equals(string.Empty))
		{
			return;
		}
		sprite.Play(name);
	}
		
}
