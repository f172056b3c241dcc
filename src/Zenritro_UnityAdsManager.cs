/*
 * Initializes Unity Ads and shows placements, turning the show result into a reward call on
 * GameConfigs2018.mee. ShowUnityRewardedAd marks whether the placement is rewarded in a static
 * flag before showing, and the result handler reads and clears it.
 */
using UnityEngine;

using UnityEngine.Advertisements;
public class Zenritro_UnityAdsManager : MonoBehaviour 
{
	public static Zenritro_UnityAdsManager mee;

	void Awake()
	{
		mee = this;
	}

	/// <summary>
	/// Must be assigned before loadUnityads, which passes it to Initialize with test mode off.
	/// </summary>
	public static string UnityAdsID = string.Empty;
	public static void loadUnityads()
	{
		if (Advertisement.isSupported) {
			Advertisement.Initialize (UnityAdsID, false);
		}
	}


	private static bool isUnityrewardednow = false;
	private static void HandleShowResultOfUnityAd (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("UnityAd successfully shown.");
			// Finishing grants a reward only for a rewarded placement; skipped or failed ads
			// report false for any placement.
			if (isUnityrewardednow) {
				isUnityrewardednow = false;
				GameConfigs2018.mee.onVideoRewarded (true);
			}
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			GameConfigs2018.mee.onVideoRewarded (false);
			break;
		case ShowResult.Failed:
			GameConfigs2018.mee.onVideoRewarded (false);
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}


	public static bool ShowUnityRewardedAd(string locationkey="rewardedVideo")
	{
		if (mee == null) {
			Zenritro_Utils2018.jarToast ("Unity Ads Not implemented..!", false, false);
			return false;
		}

		// Only the rewarded placements are treated as rewarded.
		if (locationkey == "rewarded" || locationkey == "rewardedVideo") {
			isUnityrewardednow = true;
		} else {
			isUnityrewardednow = false;
		}

		if (Advertisement.IsReady (locationkey)) 
		{
			var options = new ShowOptions {resultCallback = HandleShowResultOfUnityAd};
			Advertisement.Show (locationkey, options);

			if (locationkey != "rewarded" && locationkey != "rewardedVideo") {
				// Non-rewarded ads record when they were shown.
				GameConfigs2018.adshowenAt = Time.time;
			}

			return true;
		}
		return false;

	}



}
