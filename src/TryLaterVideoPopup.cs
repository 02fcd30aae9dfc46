/*
 * Popup whose unlock-everything button starts the full purchase and closes the popup; OK just
 * closes it.
 */
using UnityEngine;

public class TryLaterVideoPopup : BasePanel {

	// Use this for initialization
	void Start () {
	
	}

	public void OnUnlockEverythingClicked()
	{
		SoundManager.Instance.PlayButtonClickSound ();
	
		// The purchase starts before the popup is popped.
		InAppPurchases.Instance.purchaseEverything ();
	
		GameNavigationController.Instance.PopMenu ();

	}

	public void OnOKButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu();
	}
}
