/*
 * Drives the main menu: Awake loads the saved sound flag, sets the sound icon and hooks up the
 * sound button, and Start then shows the best score; Escape quits.
 */
using UnityEngine;

public class Mainui : MonoBehaviour
{
	public UIButton  soundBtn;
	public UISprite soundIcon;
	public UILabel  bestScore;
	void Awake ()
	{
		DataManager.GetSoundVoice ();
		CheckSoundBtn ();
		UIEventListener.Get (soundBtn.gameObject).onClick = SoundClick;
	}
	// Use this for initialization
	void Start ()
	{
		bestScore.text = DataManager.GetBestScore().ToString();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();		
		}
	}
	
	
	public void BeginClick ()
	{
		MusicControl.instance.PlayClick ();
		Application.LoadLevel (1);
	}
	
	public void SoundClick (GameObject go)
	{
		DataManager.voiceNum ++;
		MusicControl.instance.PlayClick ();
		DataManager.SetMusicVoice ();
		CheckSoundBtn ();
		// voiceNum is static, so it counts toggles across scene loads; every third toggle, at
		// counts 3 and 6 for example, shows an ad.
		if (DataManager.voiceNum % 3 == 0) {
			MusicControl.instance.ShowAd ();		
		}
	}
	
	void CheckSoundBtn ()
	{
		if (DataManager.soundVoice > 0) {
			soundIcon.spriteName = "SoundOn";
		}else{
			soundIcon.spriteName = "SoundOff";
		}
	}
}
