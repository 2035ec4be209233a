/*
 * Binds the MonsterInterface animation calls to clips on one tk2dAnimatedSprite. Idle, shoot, run
 * and left jump all play "fissh_idle", and the sprite is drawn at scale 4 from construction until
 * death.
 */
using System;
using UnityEngine;

public class MonsterFish :MonsterInterface
{
    tk2dAnimatedSprite sprite;
    public int hp = 10;
    public float fireDelay = 2f;
   


    public MonsterFish(tk2dAnimatedSprite s)
    {
        sprite = s;

        sprite.scale = new Vector3(4, 4, 4);
    }



    public void playIdle()
    {
        sprite.Play("fissh_idle");
    }


    public void playShoot()
    {
        sprite.Play("fissh_idle");
    }


    public void playRun()
    {
        sprite.Play("fissh_idle");
    }


    public void playDie()
    {
        // The sprite is halved to scale 2 before the death clip starts.
        sprite.scale = new Vector3(2, 2, 2);
        sprite.Play("fissh_die");
    
    }


    public void playJump()
    {
        sprite.Play("fissh_jump");
    }


    public void playLeftJump()
    {
        sprite.Play("fissh_idle");
    }


    public void playCustom(string name)
    {
        // An empty name leaves the current clip playing, and a null name throws here.
        if (name.Equals(string.Empty))
        {
            return;
        }
        sprite.Play(name);
    }
  
}
