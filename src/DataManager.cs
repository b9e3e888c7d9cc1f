/*
 * Keeps the sound flag and the best score as static state, and saves both to PlayerPrefs so they
 * survive restarts.
 */
using UnityEngine;

public class DataManager  {

	public static string BEST_SCORE ="BEST_SCORE";
	public static string SOUND_DEX ="SOUND_DEX";
	
	public static int soundVoice;
	public static int pauseNum;
	public static int GameoverNum;
	public static int voiceNum;
	public static void SetMusicVoice()
	{
		if (soundVoice > 0) {
			soundVoice = 0;		
		} else {
			soundVoice = 1;		
		}
		PlayerPrefs.SetInt (SOUND_DEX, soundVoice);
	}
	public static void GetSoundVoice ()
	{
		// Defaults to 1, so sound starts on before anything has been saved.
		soundVoice = PlayerPrefs.GetInt (SOUND_DEX, 1);
	}

	public static void SetBestScore (int score)
	{
		// Only a higher score is written; a tie keeps the stored value.
		if (score > GetBestScore ()) {
			PlayerPrefs.SetInt (BEST_SCORE, score);
		}
	}
	
	public static int GetBestScore ()
	{
		return PlayerPrefs.GetInt (BEST_SCORE, 0);
	}

}
