using UnityEngine;

/// <summary>
/// Asks before a rewarded video plays; its Yes button runs the kept callback once.
/// </summary>
public class MainMenuPopUp : MonoBehaviour {
	public static MainMenuPopUp instance;
	[SerializeField]
	GameObject WatchVideoPopUp;
	System.Action watchVideo_Yes;

	void Awake(){
		if(instance){
			Destroy(this);
			return;
		}
		instance=this;
	}
	public void WatchVideo(System.Action yes){
		watchVideo_Yes=yes;
		WatchVideoPopUp.SetActive(true);
	}
	public void Yes(){
		WatchVideoPopUp.SetActive(false);
		System.Action yes=watchVideo_Yes;
		watchVideo_Yes=null;
		if(yes!=null)
		{
			yes();
		}
	}
}
