/*
 * Timed surprise icon that offers the first still-locked item of Category7 and Category8. Start
 * saves that item's index in PlayerPrefs, hides the icon and shows it after 5 or 15 seconds. It
 * stays for 20 seconds, shrinks, and is switched off. A click stages the item on InAppPurchases
 * and pushes the watch-video popup, and RewardUser moves the stored index past it.
 */
using UnityEngine;
using System.Collections.Generic;


public class SurprizeBox : MonoBehaviour {

	private int itemsToUnlockCount;
	public string[] categoriesText;
	public Texture[] categoriesTextures;
	private bool surprizeBoxUsed = false;
	private bool surprizeBoxClick=false;
	private int surprizeBoxItemIndex;

	private List<BaseItem> itemsToUnlock;

	// Use this for initialization
	void Start () {

		itemsToUnlock = new List<BaseItem> ();

		itemsToUnlock.Add (GameManager.Instance.categoriesList ["Category7"]);
		itemsToUnlock.Add (GameManager.Instance.categoriesList ["Category8"]);

		itemsToUnlockCount = itemsToUnlock.Count;
	
		//Get Next Item
		int nextItemIndex = 0;
		// The index stops at the first locked item; if all are unlocked it ends at the count, and the
		// icon then stays hidden.
		for (; nextItemIndex < itemsToUnlockCount; nextItemIndex++)
		{
			if (itemsToUnlock [nextItemIndex].isLocked) {
				break;
			}
		}

		PlayerPrefs.SetInt ("SBOX_ITEMS", nextItemIndex);
		PlayerPrefs.Save ();

		// Hidden at once even when an item is pending; TurnOnIcon reveals it after the delay.
		gameObject.SetActive (false);
		if (nextItemIndex < itemsToUnlockCount) {
			if (!surprizeBoxUsed) {
				if (AdvertisementManager.Instance.firstSessionPlayed) {        // first Session played

					Invoke ("TurnOnIcon", 5f);
				} else {

                    Invoke ("TurnOnIcon", 15f);
						
				}

			}
		} else {
			gameObject.SetActive(false);
		}


	}

	void TurnOnIcon()
	{
		EmitShineParticles.Instance.EmitTheParticles ();
		gameObject.SetActive (true);
		Invoke ("TurnOffIcon", 20f);
	}

	void TurnOffIcon()
	{
		
		gameObject.GetComponent<TweenScale>().PlayReverse();

		Invoke ("TurnOffSurprizeBox", 1f);

	}
	
	public void OnSurprizeBoxClicked()
	{
		SoundManager.Instance.PlayButtonClickSound ();
		surprizeBoxClick = true;
		// Resumes the scan from the stored index. For example, a stored 0 with Category7 unlocked
		// and Category8 locked gives 1, so categoriesText[1] and categoriesTextures[1] are offered
		// and surprizeBoxItemIndex becomes 2.
		int nextItemIndex = PlayerPrefs.GetInt ("SBOX_ITEMS", 0);
		for (; nextItemIndex < itemsToUnlockCount; nextItemIndex++)
		{
			if (itemsToUnlock [nextItemIndex].isLocked) {
				break;
			}
		}
		PlayerPrefs.SetInt ("SBOX_ITEMS",nextItemIndex);
		PlayerPrefs.Save ();
		if (nextItemIndex < itemsToUnlockCount) {

            InAppPurchases.Instance.itemToUnlock = itemsToUnlock [nextItemIndex];

            InAppPurchases.Instance.itemToUnlockText = categoriesText [nextItemIndex];
            InAppPurchases.Instance.itemToUnlockTexture = categoriesTextures [nextItemIndex];

			surprizeBoxItemIndex = nextItemIndex+1;

            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
		}

	}

	public void TurnOffSurprizeBox()
	{
		surprizeBoxUsed=true;
		gameObject.SetActive(false);
	}

	public void RewardUser()
	{
		// Acts only after a box click, so rewards from other sources leave the stored index and
		// the icon alone.
		if (surprizeBoxClick) {

            PlayerPrefs.SetInt("SBOX_ITEMS", surprizeBoxItemIndex);
			TurnOffSurprizeBox ();
		} 
	}

	public void ToggleSurprizeBoxClicked()
	{
		if (surprizeBoxClick) {
			surprizeBoxClick = false;	
		}
	}
}
