/*
 * Loads every AudioClip under the Sounds resources folder into a static list and plays clips by
 * name. A GameSounds object that survives scene loads also controls background music on the scene
 * camera. Awake sets the singleton, loads the clips and restores the sound flags and volumes from
 * PlayerPrefs, each defaulting to 1. PlaySound finds or creates an AudioListener and an
 * AudioSource for one-shot effects. The BGM methods use the AudioSource already on the camera.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundReady
{
	/// <summary>
	/// Static, so it is shared by every SoundReady; each construction replaces it with an empty
	/// list, and LoadSounds appends without clearing.
	/// </summary>
	public static List<AudioClip> m_BtnSoundClips;
	public SoundReady(){
		m_BtnSoundClips =new List<AudioClip>();
	}
	public static SoundReady Instance =new SoundReady();
	
	public void LoadSounds(){
		Object[] clips = Resources.LoadAll("Sounds",typeof(AudioClip));
		foreach(AudioClip m_clip in clips){
			m_BtnSoundClips.Add(m_clip);
		}
	}

}
public class GameSounds : MonoBehaviour {
	//char相关
	public const int m_MaxMaleSoundID =20;
	public const int m_MaxFemaleSoundID=20;

	public static GameSounds Instance;
	public int m_BGM_on{get;set;}//是否播放背景音乐
	public int m_BGM_soundOn{get;set;}//是否启动音乐
	public float m_Clip_Volume;//音效声音大小
	public float m_BGM_Volume;//背景音乐声音大小
	
	
	
	void Awake(){
		
		Instance=this;
		GameObject.DontDestroyOnLoad(gameObject);


		SoundReady.Instance.LoadSounds();

		m_BGM_soundOn = PlayerPrefs.GetInt("m_BGM_soundOn",1);
		m_BGM_on = PlayerPrefs.GetInt("m_BGM_on",1);
		// The volume keys end in "Volum", the same key SetBGMVol writes.
		m_BGM_Volume = PlayerPrefs.GetFloat("m_BGM_Volum",1);
		m_Clip_Volume = PlayerPrefs.GetFloat("m_Clip_Volum",1);
		Time.timeScale =1f;
	}
	
	// Use this for initialization
	void Start () {
		
		mListener = Camera.main.GetComponent<AudioListener>();
		if( mListener == null )
		{
			Debug.LogError( "mListener is null" );
		}
	}
	
	public AudioListener mListener{get;set;}
	
	public AudioClip GetClip(string clipName)
	{
		// Linear search that returns the first clip with a matching name, or null.
		foreach(AudioClip clip in SoundReady.m_BtnSoundClips)
		{
			if(clip.name ==clipName)
				return clip;
		}
		return null;
	}


	//播放音效，
	public void PlaySound(string clipName,bool m_loop = false,float delaytime=0f,float volume=1f,float pitch = 1)
	{
		if(m_BGM_soundOn<=0)
			return;
		AudioClip clip=GetClip(clipName);
		// The volume argument is replaced by the saved effects volume; at 0.01 or below nothing
		// plays.
		volume = m_Clip_Volume;
		if( clip != null&&volume>0.01f)
		{
			// Listener fallback order: any AudioListener in the scene, then a new one on the main
			// camera, then a new one on any camera found.
			if (mListener == null) //找mListener
			{
				mListener = (AudioListener)GameObject.FindObjectOfType(typeof(AudioListener));
				if (mListener == null)//若未找到 判断有无主摄像机
				{
					Camera cam = Camera.main;
					if (cam == null)//若无主摄像机 找Camera
					{
						cam = (Camera)GameObject.FindObjectOfType(typeof(Camera));
					}
					if (cam != null)//为摄像机增加mListener组件
					{
						mListener = cam.gameObject.AddComponent<AudioListener>();
					}
				}
			}
			
			if(mListener != null && mListener.enabled)
			{
				// Effects play through an AudioSource on the listener's object, which is added the
				// first time one is missing.
				AudioSource source = mListener.audio;//获取AudioSource组件
				if (source == null) source = mListener.gameObject.AddComponent<AudioSource>();
				source.pitch = pitch;
				if(m_loop)
				{
					source.loop = true;
					source.PlayOneShot(clip, volume);
				
				}else
				{
					source.PlayOneShot(clip, volume);
				}
				
			}
		}
	}


	//开启背景音乐
	public void StartBGM(bool b_ON=true){
		Camera cam = Camera.main;
		if (cam == null)//若无主摄像机 找Camera
		{
			cam = (Camera)GameObject.FindObjectOfType(typeof(Camera));
		}

		// Background music needs an AudioSource on the camera; without one this logs an error and
		// does nothing.
		var source = cam.GetComponent<AudioSource>();
		if(source ==null){
			Debug.LogError("can't find AudioSource");
			return;
		}
		source.volume = m_BGM_Volume;
		if(b_ON){
			source.Play();
		}else{
			source.Stop();
		}
	}
	//设置背景音乐音量
	public void SetBGMVol(float vol){
		Camera cam = Camera.main;
		if (cam == null)//若无主摄像机 找Camera
		{
			cam = (Camera)GameObject.FindObjectOfType(typeof(Camera));
		}
		
		// A camera without an AudioSource keeps only the saved volume.
		var source = cam.GetComponent<AudioSource>();
		if(source !=null)
			source.volume = vol;
		// The volume is saved even when no AudioSource was found, so it applies the next time
		// StartBGM or PauseBGM runs.
		m_BGM_Volume = vol;
		PlayerPrefs.SetFloat("m_BGM_Volum",vol);
	}

	//暂停
	public void PauseBGM(bool b_Pause=true){
		Camera cam = Camera.main;
		if (cam == null)//若无主摄像机 找Camera
		{
			cam = (Camera)GameObject.FindObjectOfType(typeof(Camera));
		}
		
		var source = cam.GetComponent<AudioSource>();
		if(source ==null){
			Debug.LogError("can't find AudioSource");
			return;
		}
		// The saved volume is reapplied before pausing; passing false resumes with Play.
		source.volume = m_BGM_Volume;
		if(b_Pause){
			source.Pause();
		}else{
			source.Play();
		}
	}

	//选择男声女声输出，根据是否正确
	//m_isMan true 男声
	//m_isCorrect  是否正确
	public string GetRandSound(bool m_isMan,bool m_isCorrect){
		string m_output =string.Empty;
		int m_id =0;
		if(m_isMan){
			// The integer Random.Range excludes its maximum, so tempid is 0 to 19. For example,
			// male, correct and 7 gives 21007, so the method returns "SE_21007"; female wrong
			// answers use base 32000.
			int tempid =Random.Range(0,m_MaxMaleSoundID);
			if(m_isCorrect){
				m_id+=21000+tempid;
			}else{
				m_id+=22000+tempid;
			}
		}else{
			int tempid =Random.Range(0,m_MaxFemaleSoundID);
			if(m_isCorrect){
				m_id+=31000+ tempid;
			}else{
				m_id+=32000+tempid;
			}
		}
		m_output+="SE_"+m_id;
		return m_output;
	}

	void Update(){

		// The T key switches the time scale between 8 and 1; any scale other than 8 becomes 8.
		if(Input.GetKeyUp(KeyCode.T))
		{
			if(Time.timeScale!=8f)
			{
				Time.timeScale = 8f;
			}
			else
			{
				Time.timeScale =1f;
			}
		}
	}

}
