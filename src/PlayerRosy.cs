/*
 * Same kind of animation adapter, tuned for 500 hit points and shorter fire and rolling delays.
 * Every action except death stops the running clip before playing its own. playShot also logs the
 * number of entries in Constants.characterList once the web service state is FINISH.
 */
using System;
using System.Linq;
using UnityEngine;
public class PlayerRosy : PlayerCtrlInterface
{
    private GameObject player;
    private Animation anim;

    public int _HP = 500;
    public float _FireDelay = 0.1f;
    public float _RollingDelay = 0.28f;

    public PlayerRosy(GameObject g)
    {
        this.player = g;
        this.anim = player.animation;
    }

    public void playIdle()
    {
        anim.Stop();
        anim.Play("stand");

    }
    public void playRun()
    {
        anim.Stop();
        anim.Play("run");

    }
    public void playRolling()
    {
        anim.Stop();
        anim.Play("rolling");

    }
    public void playShot(Constants._ANGLE_TYPE type)
    {
        // Stop rewinds the clip, so a repeated shot in the same direction restarts from its first
        // frame instead of continuing.
        anim.Stop();
		
		if (Constants.webServiceState == Constants._WEB_SERVICCE_STATE.FINISH)
		{
			Utils.Log("count="+Constants.characterList.Count());
		}

        // Angle types map left to right onto shot01 through shot05 and burn01 through burn05;
        // unlisted values play nothing.
        switch (type)
        {
            case Constants._ANGLE_TYPE._LEFT_45:
                    anim.Play("shot01");
                    break;
            case Constants._ANGLE_TYPE._LEFT_60:
                    anim.Play("shot02");
                    break;
            case Constants._ANGLE_TYPE._TOP:
                    anim.Play("shot03");
                    break;
            case Constants._ANGLE_TYPE._RIGHT_60:
                    anim.Play("shot04");
                    break;
            case Constants._ANGLE_TYPE._RIGHT_45:
                    anim.Play("shot05");
                    break;
            case Constants._ANGLE_TYPE._BURN_LEFT_45:
                    anim.Play("burn01");
                    break;
            case Constants._ANGLE_TYPE._BURN_LEFT_60:
                    anim.Play("burn02");
                    break;
            case Constants._ANGLE_TYPE._BURN_TOP:
                    anim.Play("burn03");
                    break;
            case Constants._ANGLE_TYPE._BURN_RIGHT_60:
                    anim.Play("burn04");
                    break;
            case Constants._ANGLE_TYPE._BURN_RIGHT_45:
                    anim.Play("burn05");
                    break;
            default:
                break;
        }

    }
    
	public void playDamaged()
    {
        anim.Stop();		
        anim.Play("demege");
    }
	
    public void playDie()
    {
        anim.Play("death");
        
    }
	
    /// <summary>
    /// The body is empty, so reload requests change nothing for this character.
    /// </summary>
    public void playReload(Constants._RELOAD_TYPE type)
    {
        
    }
}
