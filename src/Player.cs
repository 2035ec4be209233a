/*
 * Plain class wrapping a character's GameObject. It plays the legacy Animation clips for idle,
 * run, roll, shooting, damage, death and reload, plays the matching sound for the selected
 * character, and exposes per-character timing delays. The constructor reads
 * Constants.selectedCharacterType and the equipped weapon to set those delays and to swap weapon
 * textures on the SmoothMoves BoneAnimation, so those statics must be set before a Player is
 * created. Most play methods stop all clips before starting the new one, and rolling also spends
 * stamina on the PlayerCtrl_Button of the same object.
 */
using UnityEngine;
using System;

public class Player
{
	GameObject player;
	public Animation anim;
	SmoothMoves.BoneAnimation boneAnim;

    /// <summary>
    /// Multiplier for clip speeds and most delays; 1.0 leaves them unchanged. playShot overwrites
    /// it for burn shots.
    /// </summary>
    float speed;

	/// <summary>
	/// Seconds accumulated by playIdle; reset once the total passes 50.
	/// </summary>
	float idleTimer = 0.0f;

    /// <summary>
    /// Defaults used when the selected character matches no case in the constructor; each case
    /// overwrites _FireDelay, _BurningFireDelay, _RollingDelay and _ReloadDelay.
    /// </summary>
    public float _FireDelay = 0.11f;
    public float _RollingDelay = 0.28f;
    public float _ReloadDelay = 0.28f;

    public float _BurningFireDelay = 0.28f;
    /// <summary>
    /// Scaled by speed in the constructor but not changed per character.
    /// </summary>
    public float _PatternDelay = 0.2f;

	public Player(GameObject g)
	{
        // Fever state resets whenever a new Player is built.
        Constants.feverFlag = false;

		player = g;
        boneAnim = player.GetComponent<SmoothMoves.BoneAnimation>();
        // Sets the mesh tint to white when the Player is created.
        boneAnim.SetMeshColor(Color.white);
		// The clips named below must exist on this Animation, because their speeds are set outside
		// the try block.
		anim = player.animation;
		// 애니메이션의 배속
		speed = 1.0f;
        Utils.Log("animation speed="+speed);

        // Only the shot and reload clips are rescaled; burn, skill, run and the other clips keep
        // their own speed.
        anim["shot01"].speed *= speed;
		anim["shot02"].speed *= speed;
		anim["shot03"].speed *= speed;
		anim["shot04"].speed *= speed;
		anim["shot05"].speed *= speed;
		
		anim["reload01"].speed *= speed;
		anim["reload03"].speed *= speed;
		anim["reload05"].speed *= speed;

        _PatternDelay *= speed;

        // Any exception here is logged and the constructor still returns, keeping whatever delays
        // were assigned before the failure.
        try{
            switch (Constants.selectedCharacterType)
            {
                case WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY:

                    // _RollingDelay is the one delay that no character case multiplies by speed.
                    _FireDelay = 0.27f * speed;
                    _BurningFireDelay = 0.2f * speed;
                    _RollingDelay = 0.28f;
                    _ReloadDelay = 0.28f * speed;

                    // Icon number 1 restores the original textures. Any other number replaces the
                    // 01 weapon texture with its two-digit variant: IconNumber 3 swaps rozy_gun01
                    // for rozy_gun03, and 12 gives rozy_gun12.
                    if (Constants.constWeapon.IconNumber != 1)
                    {
                        boneAnim.SwapTexture("weapon", "rozy_gun01", "weapon", string.Format("rozy_gun{0:00}", Constants.constWeapon.IconNumber));
                     }
                    else
                    {
                        boneAnim.RestoreTextures();
                    }
                    break;

                case WildShotConstController._CharacterType.CHARACTER_TYPE_RYN:

                    _FireDelay = 0.25f * speed;
                    _BurningFireDelay = 0.3f * speed;
                    _RollingDelay = 0.29f;
                    _ReloadDelay = 0.47f * speed;

                    if (Constants.constWeapon.IconNumber != 1)
                    {
                        // This character's weapon has two textures, and both are swapped to the
                        // same icon number.
                        boneAnim.SwapTexture("weapon", "lyn_swff01", "weapon", string.Format("lyn_swff{0:00}", Constants.constWeapon.IconNumber));
                        boneAnim.SwapTexture("weapon", "lyn_swjj01", "weapon", string.Format("lyn_swjj{0:00}", Constants.constWeapon.IconNumber));
                    }
                    else
                    {
                        boneAnim.RestoreTextures();
                    }

                    // Only this character and the last case play a start sound when a Player is
                    // created.
                    SoundController.playSound(SoundController._SoundType.Ryn_Start_1);

                    break;

                case WildShotConstController._CharacterType.CHARACTER_TYPE_RINA:
                    _FireDelay = 0.27f * speed;
                    _BurningFireDelay = 0.47f * speed;
                    _RollingDelay = 0.32f;
                    _ReloadDelay = 0.35f  * speed;

                    if (Constants.constWeapon.IconNumber != 1)
                    {
                        Utils.Log("Constants.constWeapon.IconNumber=" + Constants.constWeapon.IconNumber);
                        boneAnim.SwapTexture("weapon", "rina_staff01", "weapon", string.Format("rina_staff{0:00}", Constants.constWeapon.IconNumber));
                    }
                    else
                    {
                        boneAnim.RestoreTextures();
                    }
                    break;

                case WildShotConstController._CharacterType.CHARACTER_TYPE_MAX:
                    _FireDelay = 0.16f * speed;
                    _BurningFireDelay = 0.7f * speed;
                    _RollingDelay = 0.33f;
                    _ReloadDelay = 0.4f * speed;

                    if (Constants.constWeapon.IconNumber != 1)
                    {
                        // This weapon has three textures, all following the same numbering.
                        boneAnim.SwapTexture("weapon", "bowff01", "weapon", string.Format("bowff{0:00}", Constants.constWeapon.IconNumber));
                        boneAnim.SwapTexture("weapon", "bowhh01", "weapon", string.Format("bowhh{0:00}", Constants.constWeapon.IconNumber));
                        boneAnim.SwapTexture("weapon", "gt01", "weapon", string.Format("gt{0:00}", Constants.constWeapon.IconNumber));
                    }
                    else
                    {
                        boneAnim.RestoreTextures();
                    }

                    SoundController.playSound(SoundController._SoundType.Max_Start_1);
                    break;
            }
        }
        catch (Exception e2)
        {
            Utils.Log("Player error:" + e2.StackTrace);
        }
	}

    // 전투 idle
	public void playIdle()
	{
	 	// Time.deltaTime accumulates only while playIdle is called, so the reset comes after about
	 	// 50 seconds of scaled idle time.
	 	idleTimer += Time.deltaTime;
		if (idleTimer > 50f)
        {
			switch (Constants.selectedCharacterType)
			{
				case WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY:
					break;
				case WildShotConstController._CharacterType.CHARACTER_TYPE_RYN:
					break;
				case WildShotConstController._CharacterType.CHARACTER_TYPE_RINA:
					break;
                case WildShotConstController._CharacterType.CHARACTER_TYPE_MAX:
                    break;
			}

			idleTimer = 0.0f;
		}
		// Play is issued on every call without Stop, so a stand clip that is already running
		// continues instead of rewinding.
		anim.Play("stand");
	}

    // 전투이동
	public void playRun()
	{
		// Stop halts every clip on the component, so run starts cleanly after a shot or roll.
		anim.Stop();
		anim.Play("run");
	}

    // 회피
	public void playRolling()
	{
        // Deducts constValueArray[53] from the stamina of the same object's PlayerCtrl_Button,
        // then calls steminaUpdate on its lifeController.
        player.GetComponent<PlayerCtrl_Button>().stamina -= WildShotConstController.constValueArray[53];
        player.GetComponent<PlayerCtrl_Button>().lifeController.steminaUpdate();

		switch (Constants.selectedCharacterType)
		{
			case WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY:
				SoundController.playSound(SoundController._SoundType.Rosy_Rolling_1);
				break;
			case WildShotConstController._CharacterType.CHARACTER_TYPE_RYN:
				SoundController.playSound(SoundController._SoundType.Ryn_Rolling_1);
				break;
			case WildShotConstController._CharacterType.CHARACTER_TYPE_RINA:
				SoundController.playSound(SoundController._SoundType.Rina_Rolling_1);
				break;
            case WildShotConstController._CharacterType.CHARACTER_TYPE_MAX:
                SoundController.playSound(SoundController._SoundType.Max_Rolling_1);
                break;
		}
		anim.Stop();
		anim.Play("rolling");
	}

    // 공격 애니메이션
	public void playShot(Constants._ANGLE_TYPE type)
	{
		// The five normal angles play the attack sound and the five burn angles the burn-attack
		// sound; skill angles get no sound from this method.
		if(type==Constants._ANGLE_TYPE._LEFT_45 || 
		   type==Constants._ANGLE_TYPE._LEFT_60 || 
		   type==Constants._ANGLE_TYPE._TOP|| 
		   type==Constants._ANGLE_TYPE._RIGHT_45 || 
		   type==Constants._ANGLE_TYPE._RIGHT_60)
		{
			switch (Constants.selectedCharacterType)
			{
				case WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY:
					SoundController.playSound(SoundController._SoundType.Rosy_Attack_1);
					break;
				case WildShotConstController._CharacterType.CHARACTER_TYPE_RYN:
					SoundController.playSound(SoundController._SoundType.Ryn_Attack_1);
					break;
				case WildShotConstController._CharacterType.CHARACTER_TYPE_RINA:
					SoundController.playSound(SoundController._SoundType.Rina_Attack_1);
					break;
                case WildShotConstController._CharacterType.CHARACTER_TYPE_MAX:
                    SoundController.playSound(SoundController._SoundType.Max_Attack_1);
                    break;
			}
		}
		else if(type==Constants._ANGLE_TYPE._BURN_LEFT_45 || 
		        type==Constants._ANGLE_TYPE._BURN_LEFT_60 || 
		        type==Constants._ANGLE_TYPE._BURN_TOP || 
		        type==Constants._ANGLE_TYPE._BURN_RIGHT_45 || 
		        type==Constants._ANGLE_TYPE._BURN_RIGHT_60)
		{
			switch (Constants.selectedCharacterType)
			{
				case WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY:
					SoundController.playSound(SoundController._SoundType.Rosy_BurnAttack_1);
					break;
				case WildShotConstController._CharacterType.CHARACTER_TYPE_RYN:
					SoundController.playSound(SoundController._SoundType.Ryn_BurnAttack_1);
					break;
				case WildShotConstController._CharacterType.CHARACTER_TYPE_RINA:
					SoundController.playSound(SoundController._SoundType.Rina_BurnAttack_1);
					break;
                case WildShotConstController._CharacterType.CHARACTER_TYPE_MAX:
                    SoundController.playSound(SoundController._SoundType.Max_BurnAttack_1);
                    break;
			}
		}
		else
		{
			switch (Constants.selectedCharacterType)
			{
				case WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY:
					break;
				case WildShotConstController._CharacterType.CHARACTER_TYPE_RYN:
					break;
				case WildShotConstController._CharacterType.CHARACTER_TYPE_RINA:
					break;
                case WildShotConstController._CharacterType.CHARACTER_TYPE_MAX:
                    break;
			}
		}
		anim.Stop();

		// Clip numbers run left to right: LEFT_45 is 01, LEFT_60 is 02, TOP is 03, RIGHT_60 is 04
		// and RIGHT_45 is 05. Burn and skill clips follow the same order.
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
				// Burn shots store a value in the speed field: Constants.attackSpeed for four
				// angles and 1 for BURN_LEFT_60.
				speed = Constants.attackSpeed;
				anim.Play("burn01");
				break;
			case Constants._ANGLE_TYPE._BURN_LEFT_60:
				speed = 1f;
				anim.Play("burn02");
				break;
			case Constants._ANGLE_TYPE._BURN_TOP:
				speed = Constants.attackSpeed;
				anim.Play("burn03");
				break;
			case Constants._ANGLE_TYPE._BURN_RIGHT_60:
				speed = Constants.attackSpeed;
				anim.Play("burn04");
				break;
			case Constants._ANGLE_TYPE._BURN_RIGHT_45:
				speed = Constants.attackSpeed;
				anim.Play("burn05");
				break;
                //---------------------------필살기
            case Constants._ANGLE_TYPE._SKILL_LEFT_45:
                anim.Play("skill01");
                break;
            case Constants._ANGLE_TYPE._SKILL_LEFT_60:
                anim.Play("skill02");
                break;
            case Constants._ANGLE_TYPE._SKILL_TOP:
                anim.Play("skill03");
                break;
            case Constants._ANGLE_TYPE._SKILL_RIGHT_60:
                anim.Play("skill04");
                break;
            case Constants._ANGLE_TYPE._SKILL_RIGHT_45:
                anim.Play("skill05");
                break;
		}
		
	}

    public void playDamaged()
    {
        // Vibrates only when the option value is exactly 1.
        if (Constants.Option.VibeOn_Off == 1)
        {
            Handheld.Vibrate();
        }

        switch (Constants.selectedCharacterType)
        {
            case WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY:
                SoundController.playSound(SoundController._SoundType.Rosy_Damege_1);
                break;
            case WildShotConstController._CharacterType.CHARACTER_TYPE_RYN:
                SoundController.playSound(SoundController._SoundType.Ryn_Damege_1);
                break;
            case WildShotConstController._CharacterType.CHARACTER_TYPE_RINA:
                SoundController.playSound(SoundController._SoundType.Rina_Damege_1);
                break;
            case WildShotConstController._CharacterType.CHARACTER_TYPE_MAX:
                SoundController.playSound(SoundController._SoundType.Max_Damege_1);
                break;
        }
        anim.Stop();
        // The clip is looked up by the name demege, which must match the clip on the Animation.
        anim.Play("demege");
    }

    public void playDie()
    {
        // Death also clears the fever state.
        Constants.feverFlag = false;

        switch (Constants.selectedCharacterType)
        {
            case WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY:
                break;
            case WildShotConstController._CharacterType.CHARACTER_TYPE_RYN:
                break;
            case WildShotConstController._CharacterType.CHARACTER_TYPE_RINA:
                break;
            case WildShotConstController._CharacterType.CHARACTER_TYPE_MAX:
                break;
        }
        anim.Stop();
        anim.Play("death");
    }

    public void playReload(Constants._RELOAD_TYPE type)
    {
        switch (Constants.selectedCharacterType)
        {
            case WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY:
                SoundController.playSound(SoundController._SoundType.Rosy_Reload_1);
                break;
            case WildShotConstController._CharacterType.CHARACTER_TYPE_RYN:
                SoundController.playSound(SoundController._SoundType.Ryn_Reload_1);
                break;
            case WildShotConstController._CharacterType.CHARACTER_TYPE_RINA:
                SoundController.playSound(SoundController._SoundType.Rina_Reload_1);
                break;
            case WildShotConstController._CharacterType.CHARACTER_TYPE_MAX:
                SoundController.playSound(SoundController._SoundType.Max_Reload_1);
                break;
        }

        anim.Stop();
        // Left, top and right map to reload01, reload03 and reload05, the three reload clips the
        // constructor rescales. Any other type leaves no clip playing after the Stop call.
        switch (type)
        {
            case Constants._RELOAD_TYPE._LEFT:
                anim.Play("reload01");
                break;
            case Constants._RELOAD_TYPE._TOP:
                anim.Play("reload03");
                break;
            case Constants._RELOAD_TYPE._RIGHT:
                anim.Play("reload05");
                break;
        }
    }
}
