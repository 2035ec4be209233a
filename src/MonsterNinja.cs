/*
 * Maps MonsterInterface animation calls, plus playLeftJump, onto the "Mop1_" clips of a
 * tk2dAnimatedSprite, giving every state its own clip.
 */
using System;
using UnityEngine;

public class MonsterNinja : MonsterInterface
{
    tk2dAnimatedSprite sprite;
    public int hp = 50;
    public float fireDelay = 1.5f;
   


    public MonsterNinja(tk2dAnimatedSprite s)
    {
        sprite = s;

        // Scale 2 is set once here, and no method of this class changes it afterwards.
        sprite.scale = new Vector3(2, 2, 2);
    }



    public void playIdle()
    {
        sprite.Play("Mop1_idle");
    }


    public void playShoot()
    {
        sprite.Play("Mop1_shot");
    }


    public void playRun()
    {
        sprite.Play("Mop1_run");
    }


    public void playDie()
    {
        sprite.Play("Mop1_die");
    }


    public void playJump()
    {
        sprite.Play("Mop1_jump");
    }


    public void playLeftJump()
    {
        sprite.Play("Mop1_leftjump");
    }


    public void playCustom(string name)
    {
        // An empty name leaves the current clip playing, and a null name throws.
        if (name.Equals(string.Empty))
        {
            return;
        }
        sprite.Play(name);
    }
  
}
