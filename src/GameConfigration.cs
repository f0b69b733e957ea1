using UnityEngine;

/// <summary>
/// Settings and progress, kept in PlayerPrefs.
/// </summary>
public static class GameConfigration {
	public static int CurrentLevel(){
		return PlayerPrefs.GetInt("CurrentLevel");
	}
	public static void SetCurrentLevel(int level){
		PlayerPrefs.SetInt("CurrentLevel",level);
	}
	// Sound is on until it is turned off.
	public static bool SoundPlay(){
		return PlayerPrefs.GetInt("SoundPlay",1)==1;
	}
	public static void SetSoundPlay(bool play){
		PlayerPrefs.SetInt("SoundPlay",play?1:0);
	}
	public static void SetSensitivity(float sensitivity){
		PlayerPrefs.SetFloat("Sensitivity",sensitivity);
	}
	public static int Cash(){
		return PlayerPrefs.GetInt("Cash");
	}
	public static void SetCash(int cash){
		PlayerPrefs.SetInt("Cash",cash);
	}
	// Records the level after the current one as unlocked; what is unlocked already is never lowered.
	public static void CheckLevelUnlock(){
		int next=CurrentLevel()+1;
		if(PlayerPrefs.GetInt("UnlockedLevel")<next)
		{
			PlayerPrefs.SetInt("UnlockedLevel",next);
		}
	}
}
