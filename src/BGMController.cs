/*
 * Plays looping background music through one AudioSource kept in static fields. The Instance
 * getter finds a controller in the scene or builds one, makes sure an AudioSource exists, and
 * loads sounds on every access. PlayBGM then looks up a clip by index in the constant sound list
 * and plays it, unless the stored music option is off.
 */
using UnityEngine;
using System.Linq;

public class BGMController : MonoBehaviour {
	
	static private AudioSource audioBGM;
	static private AudioClip curBGMClip;
	
	private static BGMController m_Instance = null;

	public static BGMController Instance{
		get{
			if(!m_Instance){
				m_Instance = FindObjectOfType(typeof (BGMController)) as BGMController;
				
				// The AudioSource is looked up only while audioBGM is unset, so a later found
				// instance reuses the source already stored.
				if (m_Instance && !audioBGM)
				{
					audioBGM = m_Instance.GetComponent<AudioSource>();
					if (!audioBGM)
					{
						audioBGM = m_Instance.gameObject.AddComponent<AudioSource>();
						audioBGM.loop = true;
					}
				}
				
				if (!m_Instance)
				{
					var obj = new GameObject ();
					obj.name = "BGMController";
					
					m_Instance = obj.AddComponent(typeof(BGMController)) as BGMController;
					// The AudioSource is attached when the controller is created here. An
					// instance found in the scene uses its own AudioSource, or gets one added.
					audioBGM = obj.AddComponent(typeof(AudioSource)) as AudioSource;
					audioBGM.loop = true;
					
					// Only a controller built here is kept across scene loads; one found in the
					// scene is not marked.
					DontDestroyOnLoad(m_Instance);
				}
			}

			SoundController.SoundsLoad();
			return m_Instance;
		}
	}


	/// <summary>
	/// audioBGM is set only inside the Instance getter, so PlayBGM and StopBGM expect Instance to
	/// have been read first.
	/// </summary>
	public void PlayBGM(SoundController._SoundType clipNumber)
	{
		// bgm 비활성 시 예외처리
		if(PlayerPrefs.GetInt("optionMusic") == (int)Constants._OPTION_TYPE._OPTION_BGM_OFF)
			return;

		curBGMClip = findSoundB((int)clipNumber);
		audioBGM.clip = curBGMClip;
		audioBGM.Play();
	}

	public void StopBGM() {
		audioBGM.Stop();
	}

	//소리 찾기
	static private AudioClip findSoundB(int clipNumber)
	{
		var list = from t in WildShotConstController.constSoundBList
				where t.Idx == (byte)clipNumber
				select t;
		
		// No match, or more than one entry with that index, gives null, and PlayBGM assigns that
		// null clip before calling Play.
		if(list.Count() == 1) return list.First().audioData;
		else return null;
	}
}
