/*
 * Drives the makeup screen through text commands and checks what it prints and which objects it
 * shows. Each test first pushes MakeupScreen through Run, because the Screen lookup and every Find
 * and Shown call needs the panel loaded. The tests then click tabs and items, wait out timed
 * fades, and check the navigation state left by Next, Replay and Home. A few tests call panel
 * methods directly, to test a name missing from the lists or a category that is revealed and then
 * locked again.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using GameState = GameNavigationController.GameState;

public class MakeupScreenTests : SceneTest
{
	private static MakeupScreenPanel Screen
	{
		// Finds the live panel each time it is read, so it always reflects the scene loaded most
		// recently.
		get { return Object.FindObjectOfType<MakeupScreenPanel>(); }
	}

	[Fact]
	public void OpensWithUnlockedCategoriesAndItemsShown()
	{
		string printed = Run("push MakeupScreen");

		Assert.Contains("[analytics] screen Makeup Screen", printed);
		Assert.Contains("[ad] banner shown", printed);
		// Categories 7 and 8 start locked, so only the tabs and categories up to 6 are visible on
		// a fresh profile.
		Assert.True(Shown("Tab6") && Shown("Category6"));
		Assert.False(Shown("Category7") || Shown("Category8"));
		// Child 0 of an item is shown only while the item is locked: Hair2 is unlocked from the
		// start and Hair3 is not.
		Assert.False(ChildShown(Program.Find("Hair2"), 0));
		Assert.True(ChildShown(Program.Find("Hair3"), 0));
	}

	[Fact]
	public void ItemArraysFollowTheKeyOrderOfTheLists()
	{
		Run("push MakeupScreen");
		GameManager lists = GameManager.Instance;
		MakeupScreenPanel screen = Screen;

		// Each panel array must list its items in the same order as the keys of the matching
		// GameManager list, so an index into one can be used on the other.
		Assert.Equal(lists.categoriesList.Keys, screen.categories.Select(category => category.name));
		Assert.Equal(lists.eyeLensesList.Keys, screen.lens.Select(item => item.name));
		Assert.Equal(lists.lipsList.Keys, screen.lips.Select(item => item.name));
		Assert.Equal(lists.maskaraLashesList.Keys, screen.maskaras.Select(item => item.name));
		Assert.Equal(lists.blushonList.Keys, screen.blushOns.Select(item => item.name));
		Assert.Equal(lists.eyeShadowList.Keys, screen.eyeShadows.Select(item => item.name));
		Assert.Equal(lists.eyePencilList.Keys, screen.eyePencils.Select(item => item.name));
		Assert.Equal(lists.tiaraList.Keys, screen.tiaras.Select(item => item.name));
		Assert.Equal(lists.hairsList.Keys, screen.hairs.Select(item => item.name));
	}

	[Fact]
	public void TiaraShineFadesInAndOutEachSecond()
	{
		// At 0.9 seconds the shine is fully visible, and its alpha then flips between 1 and 0 once
		// a second.
		Run("push MakeupScreen", "wait 0.9");
		UITexture shine = Program.Find("TiaraShine").GetComponent<UITexture>();
		Assert.Equal(1f, shine.alpha);

		Run("wait 1");
		Assert.Equal(0f, shine.alpha);

		Run("wait 1");
		Assert.Equal(1f, shine.alpha);
	}

	[Fact]
	public void EachTabShowsOnlyItsGrid()
	{
		string[] tabs = { "OnLensesButtonClicked", "OnLipstickButtonClicked", "OnMaskaraButtonClicked", "OnBlushonButtonClicked", "OnEyeshadowsButtonClicked", "OnHairStylingButtonClicked", "OnEyepencilButtonClicked", "OnTiarasButtonClicked" };
		string[] grids = { "LensGrid", "LipsGrid", "LashesGrid", "BlushonGrid", "EyeShadowGrid", "HairGrid", "EyePencilGrid", "TiaraGrid" };
		Run("push MakeupScreen");

		for (int tab = 0; tab < tabs.Length; tab++)
		{
			Run("click " + tabs[tab]);
			// Builds the expected visibility pattern, true only at the clicked tab's index, so
			// exactly one grid may be visible after each click.
			Assert.Equal(grids.Select((grid, index) => index == tab), grids.Select(Shown));
		}
		// After all eight tabs have been clicked, child 1 is shown for Category6 but stays hidden
		// for the locked Category7 and Category8.
		Assert.False(ChildShown(Program.Find("Category7"), 1) || ChildShown(Program.Find("Category8"), 1));
		Assert.True(ChildShown(Program.Find("Category6"), 1));
	}

	[Fact]
	public void UnlockedItemsOfEveryKindDressTheGirl()
	{
		Run("push MakeupScreen");
		string printed = Run("click OnLensItemClicked Lens1", "click OnLipsItemClicked Lips2", "click OnMaskaraLashesItemClicked Lashes1", "click OnBlushonItemClicked Blushon1", "click OnEyePencilItemClicked EyePencil2", "click OnTiaraItemClicked Tiara2");
		// None of the first six item kinds brings up the Next button.
		Assert.False(Shown("NextButton"));

		// A hair click both reveals Next and hides the default hair.
		printed += Run("click OnHairItemClicked Hair1");
		Assert.True(Shown("NextButton"));
		Assert.False(Shown("DefaultHair"));
		// Hides Next again so that the following check proves an eye shadow click shows it on its
		// own.
		Screen.nextButton.SetActive(false);
		printed += Run("click OnEyeShadowItemClicked EyeShadow2");
		Assert.True(Shown("NextButton"));

		// Tiara2 and Hair1 each appear twice, so the test expects both of these items to fill two
		// girl layers.
		string[] applied = { "Lens1", "Lips2", "Lashes1", "Blushon1", "EyeShadow2", "EyePencil2", "Tiara2", "Tiara2", "Hair1", "Hair1" };
		Assert.Equal(applied, Screen.girlCharacteristics.Select(layer => layer.mainTexture.name));
		// Splitting on the marker gives one more piece than there are matches: eight item clicks
		// must give eight particle bursts.
		Assert.Equal(8, printed.Split("[particles]").Length - 1);
	}

	[Fact]
	public void AnUnknownItemNameThrows()
	{
		Run("push MakeupScreen");

		// Called directly rather than through Run, so the KeyNotFoundException from the name
		// lookup reaches the assertion.
		Assert.Throws<KeyNotFoundException>(() => Screen.OnLensItemClicked(new GameObject("Lens9")));
	}

	[Fact]
	public void NextShowsThePhotoFrameAfterTheGameOverAd()
	{
		// An eye shadow is applied first so that Next is shown before it is clicked.
		Run("push MakeupScreen", "click OnEyeShadowItemClicked EyeShadow1");
		string printed = Run("click OnNextButtonClicked");

		Assert.Contains("[ad] banner hidden", printed);
		Assert.Contains("[ad] interstitial GAMEOVER", printed);
		Assert.True(AdvertisementManager.Instance.firstSessionPlayed);
		Assert.True(Shown("PhotoFramePanel"));
		Assert.False(Shown("NextButton") || Shown("PreviousGrid") || Shown("SideGrid") || Shown("SettingsButton"));
		// The screen is mostly faded out right after Next, and particles and full alpha appear
		// only after another second.
		Assert.True(Program.Find("MakeupScreen").GetComponent<UITexture>().alpha < 0.1f);
		Assert.DoesNotContain("[particles]", printed);

		printed = Run("wait 1");
		Assert.Contains("[particles]", printed);
		Assert.Equal(1f, Program.Find("MakeupScreen").GetComponent<UITexture>().alpha);
	}

	[Fact]
	public void ReplayAndHomeGoBack()
	{
		// Reaches the makeup screen by way of selection and washing, so Replay must return to
		// SelectionScene.
		Run("push SelectionScene", "click OnNextButtonClicked", "push MakeupScreen", "click OnReplayPressed");
		Assert.Equal(GameState.SelectionScene, Top);

		Run("click OnNextButtonClicked", "push MakeupScreen");
		// Home goes all the way back to the main menu and also hides the banner.
		string printed = Run("click OnHomeButtonPressed");
		Assert.Equal(GameState.MainMenu, Top);
		Assert.Contains("[ad] banner hidden", printed);
	}

	[Fact]
	public void ShareSwapsTheButtonsForOneSecond()
	{
		Run("push MakeupScreen");
		string printed = Run("click OnSharingButtonPressed");

		Assert.Contains("[share] native share opened", printed);
		// For one second after sharing, the On button replaces the Off button, and then they swap
		// back.
		Assert.False(Shown("ShareButtonOff"));
		Assert.True(Shown("ShareButtonOn"));

		Run("wait 1");
		Assert.True(Shown("ShareButtonOff"));
		Assert.False(Shown("ShareButtonOn"));
	}

	[Fact]
	public void CameraButtonIsLogged()
	{
		Run("push MakeupScreen");

		// The expected text has to match the printed log exactly, spelling included.
		Assert.Contains("[log] Camera Buttun Clicked", Run("click OnCameraButtonClicked"));
	}

	[Fact]
	public void ARevealedCategoryStaysShown()
	{
		Run("push MakeupScreen");
		// Unlocks Category8, refreshes, then locks it again and refreshes once more, so the test
		// can check that a refresh does not hide a category it has already revealed.
		BaseItem tiaras = GameManager.Instance.categoriesList["Category8"];
		tiaras.isLocked = false;
		Screen.UpdateUIChanges();
		tiaras.isLocked = true;
		Screen.UpdateUIChanges();

		Assert.True(Shown("Tab8") && Shown("Category8"));
	}
}
