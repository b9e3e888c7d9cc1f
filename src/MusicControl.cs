/*
 * Keeps one audio player alive across scenes, and later copies destroy themselves. Effects play on
 * self at volume soundVoice, and auds is kept at half of that.
 */
using UnityEngine;

public class MusicControl : MonoBehaviour
{
	public AudioSource self;
	public AudioSource auds;
	public AudioClip click;
	public AudioClip gameover;
	public AudioClip release;
	public static MusicControl instance;

	void Awake ()
	{
		Application.targetFrameRate =60;
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (transform.gameObject);		
		} else {
			Destroy (transform.gameObject);		
		}
	}

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Set every frame so that a toggle applies at once: a flag of 1 gives 0.5, and 0 silences
		// it.
		auds.volume = DataManager.soundVoice*0.5f;
	}
	
	
	public void PlayClick ()
	{
		self.PlayOneShot (click, DataManager.soundVoice);
	}
	
	public void PlayGameover ()
	{
		self.PlayOneShot (gameover, DataManager.soundVoice);
	}
	public void PlayRelease()
	{
		self.PlayOneShot (release, DataManager.soundVoice);
	}
	public void ShowAd ()
	{
		// Calls a named method on the current Android activity through Unity's Java bridge.
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		currentActivity.Call ("ShowCha", "ss");
	}

}
