/*
 * Starts the ad service on wake and offers static calls to show an ad, show a rewarded ad with a
 * result code, and check whether an ad is showing. Awake copies the component's isWeb flag into
 * the static IsWeb, which the static calls use to skip ads.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour
{
	/// <summary>
	/// Return codes for ViewAdsAndEndLook: web skip 0, not ready or not watched to the end 1,
	/// watched 10.
	/// </summary>
	static int onWeb = 0;
	static int onFail = 1;
	static int onSucces = 10;

	public static int OnWeb
	{
		get { return onWeb; }
	}

	public static int OnFail
	{
		get { return onFail; }
	}

	public static int OnSucces
	{
		get { return onSucces; }
	}

	static bool IsWeb = false;

	public bool isWeb = false;

	void Awake()
	{
		Advertisement.Initialize("YOUR_GAME_ID", false);
		IsWeb = isWeb;
		print("広告どう");
	}

	public static void ViewAds()
	{
		print("広告どうどう");

		// An ad is shown only when one is ready and IsWeb is false.
		if (Advertisement.IsReady() && !IsWeb)
		{
			Advertisement.Show();
		}
	}

	public static int ViewAdsAndEndLook()
	{
		print("広告どうどう");

		// The web case returns the starting value of onWeb.
		int returnInt = onWeb;

		if (IsWeb)
		{
			returnInt = onWeb;
		}
		else if (!Advertisement.IsReady())
		{
			returnInt = onFail;
		}
		else if (Advertisement.IsReady())
		{
			Advertisement.Show("rewardedVideoZone", new ShowOptions
			{
				pause = true,
				resultCallback = result =>
				{
					// A finished ad maps to onSucces, and skipped or failed ads map to onFail.
					switch (result)
					{
						case UnityEngine.Advertisements.ShowResult.Finished:
							returnInt = onSucces;
							break;
						default:
							returnInt = onFail;
							break;
					}
				}
			});
		}

		return returnInt;
	}

	public static bool isAdsAhow()
	{
		return Advertisement.isShowing;
	}
}
