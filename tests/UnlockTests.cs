/*
 * Checks the ways a locked item or category can be unlocked and that the unlock persists. The
 * paths are a rewarded video, the store's per-category videos and the unlock-everything purchase,
 * which is paid or unpaid through Billing.paidInTest. Each unlock is saved to PlayerPrefs, so the
 * tests call Program.LoadScene again and check the state still holds. They also follow the popup
 * flow, from the watch-video offer to Congratz on success or to TryLater when no video is ready.
 */
using UnityEngine;
using Xunit;
using GameState = GameNavigationController.GameState;

public class UnlockTests : SceneTest
{
	[Fact]
	public void AWatchedVideoUnlocksALockedItem()
	{
		Run("push MakeupScreen");
		GameObject lips = Program.Find("Lips3");
		// A click on a locked item opens the video offer, filled with the item's kind label and
		// its picture.
		Run("click OnLipsItemClicked Lips3");
		Assert.Equal(GameState.WatchVideoPopUp, Top);
		Assert.Equal("Lip", Program.Find("ItemName").GetComponent<UILabel>().text);
		Assert.Equal("Lips3", Program.Find("ItemPicture").GetComponent<UITexture>().mainTexture.name);

		// A watched video leads to Congratz, clears the lock, saves a PlayerPrefs flag under the
		// item's name and hides the item's lock marker, child 0.
		Run("click OnWatchButtonClicked");
		Assert.Equal(GameState.StoreCongratzPopUp, Top);
		Assert.False(Item("Lips3").isLocked);
		Assert.Equal(1, PlayerPrefs.GetInt("Lips3", 0));
		Assert.False(ChildShown(lips, 0));
	}

	[Fact]
	public void ClosingOrNoVideoLeavesTheItemLocked()
	{
		Run("push MakeupScreen", "click OnHairItemClicked Hair4", "click OnCloseButtonClicked");
		Assert.Equal(GameState.MakeupScreen, Top);
		Assert.True(Item("Hair4").isLocked);

		// With no video ready, Watch opens TryLater instead, and the item stays locked.
		AdNetwork.videoReady = false;
		Run("click OnHairItemClicked Hair4", "click OnWatchButtonClicked");
		Assert.Equal(GameState.TryLaterVideoPopUp, Top);
		Assert.True(Item("Hair4").isLocked);
	}

	[Fact]
	public void CongratzFadesAfterFiveSecondsAndCloses()
	{
		// Congratz stays fully visible until 5 seconds, is partly faded at 5.5, and has closed
		// back to MainMenu by 6.1.
		Run("push StoreCongratzPopUp", "wait 4.9");
		UITexture popup = Program.Find("StoreCongratzPopUp").GetComponent<UITexture>();
		Assert.Equal(1f, popup.alpha);

		Run("wait 0.6");
		Assert.InRange(popup.alpha, 0.1f, 0.9f);

		Run("wait 0.6");
		Assert.Equal(GameState.MainMenu, Top);
	}

	[Fact]
	public void StoreVideoUnlocksAHiddenCategoryAndGreysItsButton()
	{
		Run("push MakeupScreen", "click OnHairStylingButtonClicked", "push Store");
		Assert.Equal("WatchButton", Program.Find("WatchHairs").GetComponent<UITexture>().mainTexture.name);
		Run("click OnCategoryOneClicked");

		Assert.False(Item("Category7").isLocked);
		// Index 6 is Category7. The test checks that the category, its parent and its child 1 are
		// all visible after the unlock.
		GameObject hairs = Object.FindObjectOfType<MakeupScreenPanel>().categories[6];
		Assert.True(hairs.activeSelf && hairs.transform.parent.gameObject.activeSelf && ChildShown(hairs, 1));

		// Reopening the store shows the used hairs button greyed out and disabled, while the
		// tiaras button stays usable.
		Run("push Store");
		Assert.Equal("WatchButtonGreyed", Program.Find("WatchHairs").GetComponent<UITexture>().mainTexture.name);
		Assert.False(Program.Find("WatchHairs").GetComponent<UIButton>().isEnabled);
		Assert.True(Program.Find("WatchTiaras").GetComponent<UIButton>().isEnabled);

		Run("click OnCategoryTwoClicked");
		Assert.False(Item("Category8").isLocked);
	}

	[Fact]
	public void UnpaidPurchaseOrRestoreUnlocksNothing()
	{
		// Restore and purchase each log "not paid", the store closes to the main menu, and no lock
		// or EverythingUnlocked flag changes.
		string printed = Run("push Store", "click OnRestoreButtonClicked", "click OnUnlockEverythingClicked");
		Assert.Contains("[billing] restore unlock_everything: not paid", printed);
		Assert.Contains("[billing] purchase unlock_everything: not paid", printed);
		Assert.Equal(GameState.MainMenu, Top);
		Assert.True(Item("Category7").isLocked && Item("Tiara4").isLocked);
		Assert.False(InAppPurchases.Instance.EverythingUnlocked);

		Run("push Store", "click OnCloseButtonClicked");
		Assert.Equal(GameState.MainMenu, Top);
	}

	[Fact]
	public void APaidPurchaseUnlocksEverythingForGood()
	{
		// With payment succeeding, one purchase unlocks both the hidden categories and the locked
		// items.
		Billing.paidInTest = true;
		Run("push Store", "click OnUnlockEverythingClicked");
		Assert.False(Item("Category8").isLocked || Item("Lens4").isLocked || Item("Hair3").isLocked);

		// Reloading the scene shows the purchase was saved: the items stay unlocked and the buy
		// button is greyed out and disabled.
		Program.LoadScene();
		Run("push Store");
		Assert.False(Item("Category7").isLocked || Item("EyePencil4").isLocked);
		Assert.Equal("BuyButtonGreyed", Program.Find("BuyEverything").GetComponent<UITexture>().mainTexture.name);
		Assert.False(Program.Find("BuyEverything").GetComponent<UIButton>().isEnabled);
	}

	[Fact]
	public void AnUnlockOutlivesARestart()
	{
		Run("push MakeupScreen", "click OnTiaraItemClicked Tiara3", "click OnWatchButtonClicked");

		Program.LoadScene();
		Run("push MakeupScreen");
		// Only the unlocked Tiara3 loses its lock marker after the restart, while Tiara4 keeps its
		// marker.
		Assert.False(ChildShown(Program.Find("Tiara3"), 0));
		Assert.True(ChildShown(Program.Find("Tiara4"), 0));
	}

	[Fact]
	public void TryLaterAsksForThePurchaseOrCloses()
	{
		// The unlock-everything button on TryLater starts a purchase and returns to the main menu,
		// and OK simply closes the popup.
		string printed = Run("push TryLaterVideoPopUp", "click OnUnlockEverythingClicked");
		Assert.Contains("[billing] purchase unlock_everything", printed);
		Assert.Equal(GameState.MainMenu, Top);

		Run("push TryLaterVideoPopUp", "click OnOKButtonClicked");
		Assert.Equal(GameState.MainMenu, Top);
	}
}
