/*
 * Start fills the popup with the text and texture that InAppPurchases holds for the item to
 * unlock. Each button first pops this popup. The watch button then asks for a rewarded video,
 * whose result pushes its own popup. The close button calls ToggleSurprizeBoxClicked on the first
 * active SurprizeBox, if there is one.
 */
using UnityEngine;

/// <summary>
/// Offers InAppPurchases.itemToUnlock for a rewarded video.
/// </summary>
public class WatchVideoPopup : BasePanel
{
	public UILabel itemText;
	public UITexture itemTexture;

	void Start()
	{
		itemText.text = InAppPurchases.Instance.itemToUnlockText;
		itemTexture.mainTexture = InAppPurchases.Instance.itemToUnlockTexture;
	}

	public void OnWatchButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
		AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
	}

	public void OnCloseButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
		SurprizeBox surprizeBox = FindObjectOfType<SurprizeBox>();
		if (surprizeBox != null)
		{
			surprizeBox.ToggleSurprizeBoxClicked();
		}
	}
}
