/*
 * Animation adapter for another player character. The constructor caches the legacy Animation
 * component of the given GameObject, and each action method plays one named clip. No method here
 * calls Stop, so a clip that is already playing is not rewound when it is requested again.
 * Switching to a different clip is left to Animation.Play itself. Hit points and delays are public
 * tuning fields.
 */
using UnityEngine;
public class PlayerRyn : PlayerCtrlInterface
{
    private GameObject player;
    private Animation anim;
    
    //you can change hp and fire delay
    public int _HP = 60;
    public float _FireDelay = 0.25f;
    public float _RollingDelay = 0.4f;

    public PlayerRyn(GameObject g)
    {
        this.player = g;
        this.anim = player.animation;
    }

    public void playIdle()
    {
        anim.Play("stand");

    }
    public void playRun()
    {
        anim.Play("run");

    }
    public void playRolling()
    {
        anim.Play("rolling");

    }

    /// <summary>
    /// Plain angle types go to shot01 through shot05 and burning ones to burn01 through burn05,
    /// ordered from left 45 to right 45; default plays nothing.
    /// </summary>
    public void playShot(Constants._ANGLE_TYPE type)
    {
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
        anim.Play("damage");

    }
    public void playDie()
    {
        anim.Play("death");

    }
    /// <summary>
    /// The body is empty, so reload requests do nothing here.
    /// </summary>
    public void playReload(Constants._RELOAD_TYPE type)
    {

    }
}
