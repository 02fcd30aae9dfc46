/*
 * Times the surprise box on the makeup screen and checks what its reward does. The box appears 15
 * seconds after the screen opens, or 5 seconds after a finished session. Accepting its offer
 * unlocks the first locked category and moves the SBOX_ITEMS counter on. An offer that was closed
 * is not credited to a later, unrelated video reward.
 */
using UnityEngine;
using Xunit;
using GameState = GameNavigationController.GameState;

public class SurprizeBoxTests : SceneTest
{
	[Fact]
	public void ShowsAfterFifteenSecondsThenGoesAndSoonerAfterAFinishedSession()
	{
		// The box shows up between 14.8 and 15.2 seconds, together with particles. It is still
		// shown at 34.7 seconds and gone by 36.2, so it stays about 20 seconds.
		Run("push MakeupScreen", "wait 14.8");
		GameObject box = Program.Find("SurprizeBox");
		Assert.False(box.activeSelf);
		Assert.Contains("[particles]", Run("wait 0.4"));
		Assert.True(box.activeSelf);
		Run("wait 19.5");
		Assert.True(box.activeSelf);
		Run("wait 1.5");
		Assert.False(box.activeSelf);

		// Next and Home end a session, and the box then comes back between 4.8 and 5.2 seconds
		// after the screen is pushed again.
		Run("click OnEyeShadowItemClicked EyeShadow1", "click OnNextButtonClicked", "click OnHomeButtonPressed", "push MakeupScreen", "wait 4.8");
		box = Program.Find("SurprizeBox");
		Assert.False(box.activeSelf);
		Run("wait 0.4");
		Assert.True(box.activeSelf);
	}

	[Fact]
	public void OffersTheFirstLockedCategoryAndTheRewardMovesTheIndexOn()
	{
		Run("push MakeupScreen", "wait 15.2");
		GameObject box = Program.Find("SurprizeBox");
		Run("click OnSurprizeBoxClicked");
		Assert.Equal(GameState.WatchVideoPopUp, Top);
		// The offer names Hairs, which is Category7, the first locked category.
		Assert.Equal("Hairs", Program.Find("ItemName").GetComponent<UILabel>().text);

		Run("click OnWatchButtonClicked");
		Assert.False(Item("Category7").isLocked);
		Assert.Equal(1, PlayerPrefs.GetInt("SBOX_ITEMS", 0));
		Assert.False(box.activeSelf);
	}

	[Fact]
	public void AClosedOfferDoesNotTakeALaterReward()
	{
		Run("push MakeupScreen", "wait 15.2");
		GameObject box = Program.Find("SurprizeBox");
		// A store video watched after the offer was closed unlocks Category7 through the store,
		// but SBOX_ITEMS stays 0 and the box stays visible.
		Run("click OnSurprizeBoxClicked", "click OnCloseButtonClicked", "push Store", "click OnCategoryOneClicked");

		Assert.False(Item("Category7").isLocked);
		Assert.Equal(0, PlayerPrefs.GetInt("SBOX_ITEMS", 0));
		Assert.True(box.activeSelf);
	}
}
