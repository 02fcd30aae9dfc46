using UnityEngine;

public class AdvertisementManager : MonoBehaviour
{
	public static AdvertisementManager Instance;

	/// <summary>
	/// Set once a makeup session is finished; SurprizeBox then shows its icon sooner.
	/// </summary>
	public bool firstSessionPlayed = false;

	void Awake()
	{
		Instance = this;
	}

	public void ShowBannerAd()
	{
		AdNetwork.ShowBanner();
	}

	public void HideBannerAd()
	{
		AdNetwork.HideBanner();
	}

	/// <summary>
	/// A watched rewarded video unlocks InAppPurchases.itemToUnlock; with no video ready the
	/// try-later popup opens.
	/// </summary>
	public void ShowAd(eAdsLoop adsLoop)
	{
		if (adsLoop != eAdsLoop.INCENTIVIZED)
		{
			AdNetwork.ShowInterstitial(adsLoop.ToString());
		}
		else if (!AdNetwork.ShowRewardedVideo(InAppPurchases.Instance.UnlockItem))
		{
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.TryLaterVideoPopUp);
		}
	}
}
