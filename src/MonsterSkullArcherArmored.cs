/*
 * Maps MonsterInterface animation calls onto the "Mop02_" clips of a tk2dSpriteAnimator. Idle,
 * shoot, run and die each have their own clip, and jump reuses "Mop02_Idle".
 */
using System;
using UnityEngine;

public class MonsterSkullArcherArmored : MonsterInterface
{
    tk2dSpriteAnimator sprite;
    public int hp = 200;
    public float fireDelay = 2f;



    public MonsterSkullArcherArmored(tk2dSpriteAnimator s)
    {
        sprite = s;

    }



    public void playIdle()
    {
        sprite.Play("Mop02_Idle");
    }


    public void playShoot()
    {
        sprite.Play("Mop02_Shot");
    }


    public void playRun()
    {
        sprite.Play("Mop02_Run");
    }


    public void playDie()
    {
        sprite.Play("Mop02_Die");
    }


    public void playJump()
    {
        sprite.Play("Mop02_Idle");
    }


    public void playCustom(string name)
    {
        // An empty name returns before Play and keeps the current clip; a null name throws.
        if (name.Equals(string.Empty))
        {
            return;
        }
        sprite.Play(name);
    }
}
