/*
 * Store popup that offers two categories and an unlock-all purchase. Start greys out the
 * watch-video button of each unlocked category, and the buy button once everything is unlocked. A
 * category click closes the store and, if that category is still locked, stages it on
 * InAppPurchases and starts an incentivized ad.
 */
using UnityEngine;

using System.Collections.Generic;

public class StorePanel : BasePanel
{

	public Texture[] itemsTextures;
	public UITexture[] watchVideoButtons;

	private List<BaseItem> categoriesList;

	public UIButton buyButton;

	public Texture watchButtonGreyed;
	public Texture buyButtonGreyed;

	void Awake()
	{
		// Created in Awake so the list exists before Start fills it.
		categoriesList = new List<BaseItem>();
	}

	// Use this for initialization
	void Start () 
	{
		GoogleAnalytics.LogScreenView ("StoreScreen");

		// The order sets the index: 0 is Category7 and 1 is Category8, matching watchVideoButtons
		// and itemsTextures by position.
		categoriesList.Add (GameManager.Instance.categoriesList ["Category7"]);
		categoriesList.Add (GameManager.Instance.categoriesList ["Category8"]);
		for (int i = 0; i < categoriesList.Count; i++) {
			if (!categoriesList [i].isLocked) {
				watchVideoButtons [i].mainTexture = watchButtonGreyed;
				watchVideoButtons [i].transform.GetComponent<UIButton> ().isEnabled = false;
			}
		}
		if (InAppPurchases.Instance.EverythingUnlocked) {
			buyButton.isEnabled = false;
			buyButton.transform.GetComponent<UITexture> ().mainTexture = buyButtonGreyed;
		}
	}

	public void OnCategoryOneClicked()
	{
		SoundManager.Instance.PlayButtonClickSound ();
		// The store is popped before the lock check, so it closes whether or not an ad follows.
		GameNavigationController.Instance.PopMenu ();
		if(categoriesList[0].isLocked)
		{
			InAppPurchases.Instance.itemToUnlockText = "Hairs";
			InAppPurchases.Instance.itemToUnlockTexture = itemsTextures[0];
			InAppPurchases.Instance.itemToUnlock = categoriesList [0];
			AdvertisementManager.Instance.ShowAd (eAdsLoop.INCENTIVIZED);
		}		
	}

	public void OnCategoryTwoClicked()
	{
		SoundManager.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
		if(categoriesList[1].isLocked)
		{
			
			InAppPurchases.Instance.itemToUnlockText = "Tiaras";
			InAppPurchases.Instance.itemToUnlockTexture = itemsTextures[1];
			InAppPurchases.Instance.itemToUnlock = categoriesList [1];
			AdvertisementManager.Instance.ShowAd (eAdsLoop.INCENTIVIZED);
		}		
	}

	public void OnUnlockEverythingClicked()
	{
		SoundManager.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
		InAppPurchases.Instance.purchaseEverything ();

	}

	public void OnCloseButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu();
	}


	public void OnRestoreButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound ();
		// Restore leaves the store open, unlike the other buttons.
		InAppPurchases.Instance.restorePurchases ();
	}

}
