/*
 * Checks the menu-side screens and where each button leaves the navigation stack. It covers the
 * main menu at start, the selection screen's analytics and ads, the privacy OK button, and the
 * rate dialog's stars and buttons.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using GameState = GameNavigationController.GameState;

public class MenuTests : SceneTest
{
	[Fact]
	public void TheGameStartsOnTheMainMenu()
	{
		// The constructor in SceneTest loads the scene, so a new test starts with MainMenu on top
		// and its panel active.
		Assert.Equal(GameState.MainMenu, Top);
		Assert.True(GameNavigationController.Instance.TopPanel.activeSelf);
	}

	[Fact]
	public void SelectionScreenShowsTheMainMenuAdAndLeadsToWashing()
	{
		string printed = Run("push SelectionScene");
		Assert.Contains("[analytics] screen Selection Screen", printed);
		Assert.Contains("[ad] banner hidden", printed);
		Assert.Contains("[ad] interstitial MAINMENU", printed);

		// Next on the selection screen opens the washing screen.
		Run("click OnNextButtonClicked");
		Assert.Equal(GameState.WashingScreen, Top);
	}

	[Fact]
	public void PrivacyNoticeClosesOnOk()
	{
		Run("push PrivacyPolicy", "click OnOkButtonClicked");

		Assert.Equal(GameState.MainMenu, Top);
	}

	[Fact]
	public void StarsFillAndNotNowCloses()
	{
		Run("push RateUs", "click btnStarClicked 3");
		// The star objects are named "1" to "5", and clicking star 3 fills stars 1 to 3 only.
		string[] stars = Enumerable.Range(1, 5).Select(star => Program.Find(star.ToString()).GetComponent<UITexture>().mainTexture.name).ToArray();
		Assert.Equal(new[] { "FullStar", "FullStar", "FullStar", "EmptyStar", "EmptyStar" }, stars);

		string printed = Run("click btnNotNow");
		Assert.Contains("[analytics] event Feedback/Not Now", printed);
		Assert.Equal(GameState.MainMenu, Top);
	}

	[Fact]
	public void FewStarsMailFeedbackAndManyOpenTheStore()
	{
		// Two stars send the feedback by mail instead of opening the store.
		string printed = Run("push RateUs", "click btnStarClicked 2", "click btnRate");
		Assert.Contains("[url] mailto:info@studio.example?subject=Deficiencies%20in%20Glow%20Makeup&body=Hello", printed);
		// Spaces in the mail subject must be escaped as %20, so no plus sign may appear anywhere
		// in the output.
		Assert.DoesNotContain("+", printed);
		Assert.Equal(GameState.MainMenu, Top);

		// Four stars open the store link instead.
		printed = Run("push RateUs", "click btnStarClicked 4", "click btnRate");
		Assert.Contains("[url] market://details?id=", printed);
	}
}
