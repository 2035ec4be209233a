/*
 * Maps each _SoundType value to an AudioClip loaded from Resources and plays it as a one-shot
 * effect. Clip paths and indices come from WildShotConstController.constSoundBList. SoundsLoad
 * attaches the loaded clip to each entry, and findSoundB picks the entry whose Idx equals the
 * enum's numeric value. The static instance's constructor runs SoundsLoad, and getInstance is
 * called before lookups to make sure that has happened. playSound checks the effect option, finds
 * the clip and plays it at the world origin.
 */
using UnityEngine;
using System.Linq;

public class SoundController : MonoBehaviour
{
	/// <summary>
	/// Members take implicit sequential values that must match Idx in the sound table, so inserting
	/// or reordering a member shifts every later value. The last member, Mob_BoneClaw, evaluates to
	/// 148, which still fits the byte cast in findSoundB.
	/// </summary>
	public enum _SoundType
	{
		BlankSound_1,		//0
		
		//모브공격
		Mob_Gun_1,			//1
		Mob_ManDead_1,		//2
		Mob_Arrow_1,		//3
		Mob_IndianDead_1,	//4
		Mob_Explosion_1,	//5
		Mob_MechanicDead_1,	//6
		Mob_BirdDead_2,		//7
		Mob_BirdDead_1,		//8
		Mob_AnimalDead_2,	//9
		Mob_AnimalDead_1,	//10
		Mob_GirlDead_1,		//11
		Mob_Bomb_3,			//12
		Mob_Bomb_2,			//13
		Mob_Bomb_1,			//14
		Mob_MechanicBossDead_1, //15
		Mob_Shuriken_1,		//16
		Mob_ManDeadS2_1,	//17
		Mob_GirlDeadS2_1,	//18
		Mob_FishDead_2,		//19
		Mob_FishDead_1,		//20
		Mob_Pongdang_1,		//21
		Mob_SmallBomb_1,	//22
		Mob_Sword_1,		//23
		Mob_Fire_1,			//24
		Mob_Smash_1,		//25
		Mob_HumanBossDead_1,//26
		Mob_Suicide_1,		//27
		Mob_SmallMechanicDead_1,//28
		Mob_Laser1_2,			//29
		Mob_Laser1_1,			//30
		Mob_Laser2_1,			//31
		Mob_Scream_1,			//32
		Mob_JumpAttack_2,		//33
		Mob_JumpAttack_1,		//34
		Mob_ZombieScream_2,		//35
		Mob_ZombieScream_1,		//36
		Mob_SkullDead_1,		//37
		Mob_GhostFire_2,		//38
		Mob_GhostFire_1,		//39
		Mob_GhostDead_1,		//40
		Mob_BoneAttack_1,		//41
		Mob_BlackFire_1,		//42
		Mob_Howling_1,			//43
		Mob_Claw_1,				//44
		
		
		
		//로지
		Rosy_Wait_1,		//45
		Rosy_Move_2,		//46
		Rosy_Move_1,		//47
		Rosy_Rolling_1,		//48
		Rosy_Attack_2,		//49
		Rosy_Attack_1,		//50
		Rosy_Reload_1,		//51
		Rosy_Damege_1,		//52
		Rosy_BurnAttack_1,	//53
		Rosy_Burn_1,		//54
		Rosy_Start_1,		//55
		Rosy_LevelUp_1,		//56
		Rosy_Death_1,		//57
		Rosy_Skill1_1,		//58
		Rosy_Skill2_1,		//59

		//린
		Ryn_Wait_1,			//60
		Ryn_Move_2,			//61
		Ryn_Move_1,			//62
		Ryn_Rolling_1,		//63
		Ryn_Attack_2,		//64
		Ryn_Attack_1,		//65
		Ryn_Reload_1,		//66
		Ryn_Damege_1,		//67
		Ryn_BurnAttack_2,	//68
		Ryn_BurnAttack_1,	//69
		Ryn_Burn_1,			//70
		Ryn_Start_1,		//71
		Ryn_LevelUp_1,		//72
		Ryn_Death_1,		//73
		Ryn_Skill1_1,		//74
		Ryn_Skill2_1,		//75

		//리나
		Rina_Wait_1,		//76
		Rina_Move_2,		//77
		Rina_Move_1,		//78
		Rina_Rolling_1,		//79
		Rina_Attack_2,		//80
		Rina_Attack_1,		//81
		Rina_Reload_1,		//82
		Rina_Damege_1,		//83
		Rina_BurnAttack_1,	//84
		Rina_Burn_1,		//85
		Rina_Start_1,		//86
		Rina_LevelUp_1,		//87
		Rina_Death_1,		//88
		Rina_Skill1_1,		//89
		Rina_Skill2_1,		//90

		//맥스
		Max_Wait_1,			//91
		Max_Move_1,			//92
		Max_Rolling_1,		//93
		Max_Attack_1,		//94
		Max_Reload_1,		//95
		Max_Damege_1,		//96
		Max_BurnAttack_1,	//97
		Max_Burn_1,			//98
		Max_Start_1,		//99
		Max_LevelUp_1,		//100
		Max_Death_1,		//101
		Max_Skill1_1,		//102
		Max_Skill2_1,		//103

		 
		//시스템
		System_Death_1,
		System_Click_2,
		System_Click_1,
		System_Start_4,		//타임어텍전 STAGE 1
		System_Start_3,		//타임어텍전 STAGE 2
		System_Start_2,		//타임어텍전 STAGE 3
		System_Start_1,		//타임어텍전 LAST STAGE
		System_Perfect_1,
		System_Great_1,
		System_Good_1,
		System_Bad_1,
		System_NOT_USE_1,
		System_NOT_USE_2,
		System_NOT_USE_3,
		System_NOT_USE_4,
		
		//Good 시리즈
		//로지
		Rosy_Perfect_1,
		Rosy_Great_1,
		Rosy_Good_1,
		Rosy_Bad_1,
		Rin_Perfect_1,
		Rin_Great_1,
		Rin_Good_1,
		Rin_Bad_1,
		Rina_Perfect_1,
		Rina_Great_1,
		Rina_Good_1,
		Rina_Bad_1,
		Max_Perfect_1,
		Max_Great_1,
		Max_Good_1,
		Max_Bad_1,
		//갓 시리즈 END
		
		
		//몬스터 시리즈
		Mob_Girlappearance_1,
		WildShot_1,
		WildShot_2,
		BossBattle,
		Stage1,
		Stage2,
		Stage3,
		coin_effect,
		WildShot_Main_UI_Loop,
		
		//메인
		Start_BGM,	
		Stage4,
		Opening,
		Stamp,
		Mob_BoneClaw//148
	}
	
	/// <summary>
	/// Initialising this static field calls the constructor, and so SoundsLoad.
	/// </summary>
	static private SoundController instance = new SoundController();
	static SoundController getInstance() { return instance; }

	public SoundController()
	{
		SoundsLoad();
	}

	/// <summary>
	/// Sound 불러오기
	/// </summary>
	public static void SoundsLoad () {
		bool soundFileCheck = true;

		try
		{
			// Loads the constant table on demand if nothing has filled it yet.
			if(WildShotConstController.constSoundBList == null)
			{
				WildShotConstController.loadConstFile();
			}

			foreach(ConstSound constSound in WildShotConstController.constSoundBList)
			{
				// Resources.Load returns null for a missing path, and the as cast gives null for
				// an asset that is not a clip. Such entries keep a null clip instead of throwing.
				constSound.audioData = Resources.Load(constSound.Value) as AudioClip;
			}
			
		}
		catch(System.Exception e)
		{
			// Any exception, such as the table failing to load, is logged and marks loading as
			// failed.
			Debug.LogError("resource not found. :" + e.StackTrace);
			soundFileCheck = false;
		}
		
		completeLoadSoundFile = soundFileCheck;
	}
	
	public static bool completeLoadSoundFile = false;

	public static void playSound(_SoundType clipNumber)
	{
		// 사운드 옵션 처리에 따른 효과음 플레이 제어
		if(PlayerPrefs.GetInt("optionEffect") == 6)
		{
			// A stored optionEffect value of 6 skips every effect sound.
			return;
		}

		// Forces static initialisation, so sounds are loaded before the lookup.
		getInstance();
		AudioClip sound = findSoundB(clipNumber);
		if(sound != null)
		{
			// PlayClipAtPoint creates a temporary audio source at the world origin, which is
			// removed once the clip ends.
			AudioSource.PlayClipAtPoint(sound, Vector3.zero);
		}
	}
	
	public static AudioClip findSoundB(_SoundType clipNumber)
	{
		// 상수 초기화가 안 되어 있을 경우 여기서 먼저 처리
		getInstance();
		// Makes sure the table exists even if SoundsLoad has not filled it.
		if(WildShotConstController.constSoundBList == null)
		{
			WildShotConstController.loadConstFile();
		}
		
		// Compares each entry's Idx with the enum's byte value.
		var constCheck = from constValue in WildShotConstController.constSoundBList
			where constValue.Idx == (byte)clipNumber
			select constValue;

		// Exactly one match returns its clip, while no match or duplicate matches return null. A
		// null clip makes playSound do nothing. Count() and First() each enumerate the list.
		if(constCheck.Count() == 1)
		{
			return constCheck.First().audioData;
		}
		else 
			return null;
	}
}
