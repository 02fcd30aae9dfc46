/*
 * Selection screen that logs its view, hides the banner and shows the main-menu ad on start; on
 * Next it frees unused assets and pushes the washing screen.
 */
using UnityEngine;

public class SelectionScreenPanel : BasePanel
{



	private bool ispress = true;
	private bool isPressSound = true;








	// Use this for initialization
	void Start () 
	{
        GoogleAnalytics.LogScreenView("Selection Screen");
        AdvertisementManager.Instance.HideBannerAd();
        ShowAd ();

    }

	private void ShowAd()
	{
		AdvertisementManager.Instance.ShowAd (eAdsLoop.MAINMENU);
	}

	public void OnNextButtonClicked()
	{
		Resources.UnloadUnusedAssets ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WashingScreen);
	}


}
