/*
 * Runs a single level scene and keeps a static Instance for other scripts. At start it selects the
 * LevelController whose index is GameConfigration.CurrentLevel(), places the player and shows the
 * intro popup with time paused. Task reports go to that controller, which calls back
 * LevelCompelete, while GameOver is called directly by other scripts; both show result screens and
 * notify IntegrationManager when one exists. The remaining methods serve UI buttons for sound,
 * sensitivity, pausing, scene changes and a rewarded video that adds cash.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelManager : MonoBehaviour {

	[SerializeField]
	LevelController[] Levels;
	public ObjectiveBox objectiveBox;

	[SerializeField]
	GameObject LevelClear,LevelFail,PauseScreen;
	[SerializeField]
	Text levelFail_text;
	public int CurrentLevel;
	public Text SettingSoundBtn;
	public GameObject Player;
	public CanvasGroup Joystick;
	public GameObject Loading;
	public static LevelManager Instance;
	LevelController MylevelController;
	/// <summary>
	/// A static copy of the level's web count, which LevelController reads to detect that no web
	/// shots are left.
	/// </summary>
	public static int WebCount;
	/// <summary>
	/// Alpha 0 hides the joystick, and turning off interaction and raycasts stops it from taking
	/// touches.
	/// </summary>
	public void HideJoyStick(){
		Joystick.alpha=0;
		Joystick.interactable=false;
		Joystick.blocksRaycasts=false;


	}
		public void ShowJoyStick(){
		Joystick.alpha=1;
		Joystick.interactable=true;
		Joystick.blocksRaycasts=true;

	}
	public void TaskCompelete(){
		MylevelController.TaskCompeleted();
	}
	public void TaskCompelete(bool objectiveTask){
		MylevelController.TaskCompeleted(objectiveTask);
	}
	void Awake(){
			// A second LevelManager removes only this component and leaves Instance pointing at
			// the first.
			if(Instance){
			Destroy(this);
		}
		else
		{
			Instance=this;
		}
							
							if(GameConfigration.SoundPlay())
				{
					GetComponent<AudioSource>().Play();
					SettingSoundBtn.text="ON";
				}
				else
				{
					GetComponent<AudioSource>().Stop();
					SettingSoundBtn.text="OFF";
				}
	}
	
	void Start () {
		// Levels needs an entry at every level index; otherwise this array lookup throws.
		MylevelController= Levels[GameConfigration.CurrentLevel()];
		MylevelController.levelManager= this;
						Player.transform.position = Levels[GameConfigration.CurrentLevel()].RespawnPosition.position;
						WebCount =Levels[GameConfigration.CurrentLevel()].WebCount;// Set the loaded level Web count


						Levels[GameConfigration.CurrentLevel()].gameObject.SetActive(true);
						objectiveBox.SetPopUpDetails("Objective","Level "+(GameConfigration.CurrentLevel()+1).ToString(),Levels[GameConfigration.CurrentLevel()].LevelInformation);
				objectiveBox.gameObject.SetActive(true);
		// Time stays frozen until something sets the scale back, such as Resume.
		Time.timeScale=0;

		if(IntegrationManager.Instance)
		{
		IntegrationManager.Instance.SetEvent("Initialize");
		}
	}
	public void SensitivitySlide(Slider Senstivity){
		GameConfigration.SetSensitivity(Senstivity.value);
	}
	public void Sound(){
		if(GameConfigration.SoundPlay())
		{
			GameConfigration.SetSoundPlay(false);
			GetComponent<AudioSource>().Stop();
			SettingSoundBtn.text="OFF";
		}
		else
		{
			GameConfigration.SetSoundPlay(true);
			GetComponent<AudioSource>().Play();
			SettingSoundBtn.text="ON";
		}
		
	}
	public void Resume(){
		Time.timeScale=1;
		
	}	
	public void Pause(){
		Time.timeScale=0;
		PauseScreen.SetActive(true);
	}
	public void GameOver(){

		ResetGameOverText();
		LevelFail.SetActive(true);
	}
		public void GameOver(string FailMessage){
			ResetGameOverText();
			// The message is appended after the reset text, for example "Better Luck Next Time!
			// Informer Escaped Successfully."
			levelFail_text.text+=FailMessage;
		LevelFail.SetActive(true);
		if(IntegrationManager.Instance)
		{
			IntegrationManager.Instance.OnGameFail();
		}
	}
	void ResetGameOverText(){
		levelFail_text.text="Better Luck Next Time! ";
	}
	public void LevelCompelete(){
		GameConfigration.CheckLevelUnlock();
		LevelClear.SetActive(true);
		if(IntegrationManager.Instance)
		{
			IntegrationManager.Instance.OnGameComplete();
		}
		
	}
	public void toHome(){
		if(IntegrationManager.Instance)
		{
			IntegrationManager.Instance.OnLoading();
		}
		SceneManager.LoadScene(1);
	}
	public void Replay(){
		if(IntegrationManager.Instance)
		{
			IntegrationManager.Instance.OnLoading();
		}
		Loading.SetActive(true);
	}
	public void Next(){
		if(IntegrationManager.Instance)
		{
			IntegrationManager.Instance.OnLoading();
		}
		// The saved level advances before the Loading object is shown.
		GameConfigration.SetCurrentLevel(GameConfigration.CurrentLevel()+1);
		Loading.SetActive(true);
	}
	public void WatchVideo(){
		MainMenuPopUp.instance.WatchVideo(watchVideo_Yes);
	}
	void watchVideo_Yes(){
		// Subscribes just before the ad is shown, and the handler unsubscribes itself after any
		// result, so each watch credits at most once.
		IntegrationManager.Instance.OnRewardedVideoCallBack += Instance_OnRewardedVideoCallBack;
		IntegrationManager.Instance.ShowUnityAds_RewardedVideo(RewardType.Cash, 500);
		
	}
	private void Instance_OnRewardedVideoCallBack(RewardVideoResults _result, RewardType _rewardType, int _valueOfReward)
    {
     
            if (_result == RewardVideoResults.Sucess && _rewardType == RewardType.Cash)
            {
              // Only a successful cash result adds _valueOfReward, the 500 requested above, to the
              // stored cash.
              GameConfigration.SetCash(GameConfigration.Cash()+_valueOfReward);
            }
        IntegrationManager.Instance.OnRewardedVideoCallBack -= Instance_OnRewardedVideoCallBack;

    }
}
