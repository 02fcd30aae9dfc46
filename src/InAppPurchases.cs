using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unlocks the item that a watched video pays for, and everything when the purchase is paid.
/// </summary>
public class InAppPurchases : MonoBehaviour
{
	public static InAppPurchases Instance;

	private const string everythingProduct = "unlock_everything";

	public BaseItem itemToUnlock;
	public string itemToUnlockText;
	public Texture itemToUnlockTexture;

	public bool EverythingUnlocked;

	void Awake()
	{
		Instance = this;
		EverythingUnlocked = PlayerPrefs.GetInt("EverythingUnlocked", 0) == 1;
	}

	/// <summary>
	/// Saves itemToUnlock as unlocked, shows it on an open makeup screen, rewards the surprise box
	/// and opens the congratz popup.
	/// </summary>
	public void UnlockItem()
	{
		itemToUnlock.isLocked = false;
		PlayerPrefs.SetInt(itemToUnlock.id, 1);

		MakeupScreenPanel makeupScreen = FindObjectOfType<MakeupScreenPanel>();
		if (makeupScreen != null)
		{
			makeupScreen.UpdateUIChanges();
			makeupScreen.UnlockNewCategory(itemToUnlock.id);
		}
		SurprizeBox surprizeBox = FindObjectOfType<SurprizeBox>();
		if (surprizeBox != null)
		{
			surprizeBox.RewardUser();
		}
		PlayerPrefs.Save();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.StoreCongratzPopUp);
	}

	public void purchaseEverything()
	{
		Billing.Purchase(everythingProduct, OnEverythingPaid);
	}

	public void restorePurchases()
	{
		Billing.Restore(everythingProduct, OnEverythingPaid);
	}

	private void OnEverythingPaid(bool paid)
	{
		if (!paid)
		{
			return;
		}
		foreach (Dictionary<string, BaseItem> list in GameManager.Instance.AllLists)
		{
			foreach (BaseItem item in list.Values)
			{
				item.isLocked = false;
				PlayerPrefs.SetInt(item.id, 1);
			}
		}
		EverythingUnlocked = true;
		PlayerPrefs.SetInt("EverythingUnlocked", 1);
		PlayerPrefs.Save();
	}
}
