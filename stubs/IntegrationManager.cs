// Stand-in for the ad and analytics service, which is not rebuilt: it logs the events that it would
// send, and plays no ad: a rewarded video reports success with the reward it was asked for.
using UnityEngine;

public enum RewardType { Cash }

public enum RewardVideoResults { Sucess }

public class IntegrationManager : MonoBehaviour {
	public static IntegrationManager Instance;
	public event System.Action<RewardVideoResults, RewardType, int> OnRewardedVideoCallBack;

	void Awake() {
		Instance = this;
	}
	public void SetEvent(string eventName) => Debug.Log("Integration event: " + eventName);
	public void OnGameFail() => Debug.Log("Integration event: game fail");
	public void OnGameComplete() => Debug.Log("Integration event: game complete");
	public void OnLoading() => Debug.Log("Integration event: loading");
	public void ShowUnityAds_RewardedVideo(RewardType rewardType, int valueOfReward) =>
		OnRewardedVideoCallBack?.Invoke(RewardVideoResults.Sucess, rewardType, valueOfReward);
}
