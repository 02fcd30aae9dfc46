/*
 * Drives the makeup screen. At start and on UpdateUIChanges it walks each GameManager item
 * dictionary and pairs the nth key with the nth slot of the matching array. It reveals unlocked
 * categories and hides the first child of each unlocked item button. Category buttons show one of
 * eight grids. Item clicks either load the item's texture from Resources into a
 * girlCharacteristics layer or, when the item is locked, stage it on InAppPurchases and push the
 * watch-video popup. Next switches to the photo-frame view and sets the ad manager's first-session
 * flag; share, replay and home handle leaving.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MakeupScreenPanel : BasePanel
{
	#region ================ Variables =====================

	#region ------- Categroies --------
	/// <summary>
	/// Last item looked up by an item click handler; when that item is locked, this same reference
	/// is handed to InAppPurchases as the unlock target.
	/// </summary>
	private BaseItem itemToUnlock;


	/// <summary>
	/// Category buttons, paired by position with the keys of GameManager's categoriesList; slots 6
	/// and 7 also need a second child, which UnlockNewCategory shows and the hair and tiara tabs
	/// hide.
	/// </summary>
	public GameObject[] categories;
	/// <summary>
	/// Each item array is paired by position with the keys of its GameManager dictionary, so it
	/// needs at least as many entries as that dictionary has keys.
	/// </summary>
	public GameObject[] blushOns;
	public GameObject[] lens;
	public GameObject[] lips;
	public GameObject[] maskaras;
	public GameObject[] eyeShadows;
	public GameObject[] eyePencils;
	public GameObject[] tiaras;
	public GameObject[] hairs;

	public Texture[] charactersBaseFases;
	public Texture[] girlsComponents;

	public GameObject girlBaseFace;

	public GameObject[] gridItems;

	/// <summary>
	/// Eight item grids; each category handler activates exactly one of them and deactivates the
	/// other seven.
	/// </summary>
	public GameObject[] grids;

	/// <summary>
	/// Face layers written by the item handlers: 0 lens, 1 lips, 2 lashes, 3 blush, 4 eye shadow, 5
	/// eye pencil, 6 and 7 tiara, 8 and 9 hair front and back, so at least ten entries are needed.
	/// </summary>
	public UITexture[] girlCharacteristics;

	//scrollerViewbg
	public GameObject scrollerViewbg;
	public GameObject[] screnItemsTools;

	public GameObject hair;

	public GameObject tiaraShine;
	public GameObject sideGrid;
	public GameObject settingsBtn;

	/// <summary>
	/// Seconds into the current shine cycle; Update runs it from 0 to just past 2 and then wraps it
	/// back to 0.
	/// </summary>
	private float tiaraShineTiming=0;

	//grids
	public GameObject previousGrid;

	//tab Buttons
	public GameObject cameraButton;
	public GameObject nextButton;

	//photoFrame
	public GameObject photoFramePanel;
	public GameObject photoFrame;

	public GameObject cameraFlashObject;

	/// <summary>
	/// offButton and onButton are swapped while sharing, and DeActivePanels swaps them back one
	/// second later.
	/// </summary>
	public GameObject[] offButton;
	public GameObject[] onButton;
    #endregion
    private bool ispress = true;
	#endregion
	// Use this for initialization
	void Start () 
	{
        GoogleAnalytics.LogScreenView("Makeup Screen");
        AdvertisementManager.Instance.ShowBannerAd();
       
        //Initilizing the categories
		InitializeCatgoriesArray ();
		InitializeBlushonsArray ();
		InitializeLensArray ();
		InitializeEyePencilsArray ();
		InitializeEyeShadowArray ();
		InitializeHairsArray ();
		InitializeLipsArray ();
		InitializeMaskarasArray ();
		InitializeTiarasArray ();
	}

	void Update() 
	{
		// Alpha moves by a fixed 0.05 per frame, not per second: it rises during the first second
		// of each two-second cycle and falls during the second, so the fade speed follows the
		// frame rate. At exactly 1 neither branch runs.
		tiaraShineTiming += Time.deltaTime;
		if (tiaraShineTiming < 1f) 
		{
			tiaraShine.GetComponent<UITexture>().alpha += 0.05f;
		}
		if(tiaraShineTiming > 1f)
		{
			tiaraShine.GetComponent<UITexture>().alpha -= 0.05f;
		}
		
		if (tiaraShineTiming>2f) 
		{
			tiaraShineTiming = 0f;
		}
	}

	public void InitializeCatgoriesArray()
	{
		int i = 0;
		// The counter i pairs the nth key, in the dictionary's enumeration order, with
		// categories[i]. Locked categories are left as they are, and no code in this panel
		// deactivates a category, so once shown it stays shown.
		foreach (string id in GameManager.Instance.categoriesList.Keys) 
		{
		
			if(!GameManager.Instance.categoriesList[id].isLocked)
			{
				// The parent is activated too, because an active child under an inactive parent
				// stays hidden.
				categories[i].transform.parent.gameObject.SetActive(true);
				categories[i].SetActive(true);

			}
			i++;
		}


	}

	public void InitializeBlushonsArray()
	{
		int i = 0;
		// Hides the first child of each unlocked blush button using the same key-to-slot pairing;
		// the other six item initializers repeat this pattern with their own dictionary and array.
		foreach (string id in GameManager.Instance.blushonList.Keys) 
		{
			if(!GameManager.Instance.blushonList[id].isLocked)
			{
				blushOns[i].transform.GetChild(0).gameObject.SetActive(false);

			}
			i++;
		}
	}

	public void InitializeLensArray()
	{
		int i = 0;
		foreach (string id in GameManager.Instance.eyeLensesList.Keys) 
		{
			if(!GameManager.Instance.eyeLensesList[id].isLocked)
			{
				lens[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			i++;
		}
	}

	public void InitializeLipsArray()
	{
		int i = 0;
		foreach (string id in GameManager.Instance.lipsList.Keys) 
		{
			if(!GameManager.Instance.lipsList[id].isLocked)
			{
				lips[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			i++;
		}
	}

	public void InitializeMaskarasArray()
	{
		int i = 0;
		foreach (string id in GameManager.Instance.maskaraLashesList.Keys) 
		{
			if(!GameManager.Instance.maskaraLashesList[id].isLocked)
			{
				maskaras[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			i++;
		}
	}

	public void InitializeEyeShadowArray()
	{
		int i = 0;
		foreach (string id in GameManager.Instance.eyeShadowList.Keys) 
		{
			if(!GameManager.Instance.eyeShadowList[id].isLocked)
			{
				eyeShadows[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			i++;
		}
	}

	public void InitializeEyePencilsArray()
	{
		int i = 0;
		foreach (string id in GameManager.Instance.eyePencilList.Keys) 
		{
			if(!GameManager.Instance.eyePencilList[id].isLocked)
			{
				eyePencils[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			i++;
		}
	}

	public void InitializeTiarasArray()
	{
		int i = 0;
		foreach (string id in GameManager.Instance.tiaraList.Keys) 
		{
			if(!GameManager.Instance.tiaraList[id].isLocked)
			{
				tiaras[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			i++;
		}
	}

	public void InitializeHairsArray()
	{
		int i = 0;
		foreach (string id in GameManager.Instance.hairsList.Keys) 
		{
			if(!GameManager.Instance.hairsList[id].isLocked)
			{
				hairs[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			i++;
		}
	}

		
	public void GirlComplexision ()
	{
	}

	public void OnItemTweenFinished(UIScrollView scroll, UIGrid grid)
	{
	}


	public void OnBlushonButtonClicked()
	{
		// Shows grids[3] only; the other category handlers differ only in which index they
		// activate.
		grids [0].SetActive (false);
		grids [1].SetActive (false);
		grids [2].SetActive (false);
		grids [3].SetActive (true);
		grids [4].SetActive (false);
		grids [5].SetActive (false);
		grids [6].SetActive (false);
		grids [7].SetActive (false);
	
	}


	public void OnLipstickButtonClicked()
	{
		grids[0].SetActive(false);
		grids[1].SetActive(true);
		grids[2].SetActive(false);
		grids[3].SetActive(false);
		grids[4].SetActive(false);
		grids[5].SetActive(false);
		grids[6].SetActive(false);
		grids[7].SetActive(false);
	



	}

	public void OnLensesButtonClicked()
	{
		// Transitioning to the Lens Selection Grid
		grids[0].SetActive(true);
		grids[1].SetActive(false);
		grids[2].SetActive(false);
		grids[3].SetActive(false);
		grids[4].SetActive(false);
		grids[5].SetActive(false);
		grids[6].SetActive(false);
		grids[7].SetActive(false);
	



	}

	public void OnEyeshadowsButtonClicked()
	{
		// Transitioning to the Eyeshadow Selection Grid
		grids[0].SetActive(false);
		grids[1].SetActive(false);
		grids[2].SetActive(false);
		grids[3].SetActive(false);
		grids[4].SetActive(true);
		grids[5].SetActive(false);
		grids[6].SetActive(false);
		grids[7].SetActive(false);
	}

	public void OnMaskaraButtonClicked()
	{
		grids[0].SetActive(false);
		grids[1].SetActive(false);
		grids[2].SetActive(true);
		grids[3].SetActive(false);
		grids[4].SetActive(false);
		grids[5].SetActive(false);
		grids[6].SetActive(false);
		grids[7].SetActive(false);
	



	}

	public void OnEyepencilButtonClicked()
	{
		grids[0].SetActive(false);
		grids[1].SetActive(false);
		grids[2].SetActive(false);
		grids[3].SetActive(false);
		grids[4].SetActive(false);
		grids[5].SetActive(false);
		grids[6].SetActive(true);
		grids[7].SetActive(false);

	}

	public void OnHairStylingButtonClicked()
	{
		grids[0].SetActive(false);
		grids[1].SetActive(false);
		grids[2].SetActive(false);
		grids[3].SetActive(false);
		grids[4].SetActive(false);
		grids[5].SetActive(true);
		grids[6].SetActive(false);
		grids[7].SetActive(false);



		// Hides the second child of categories[6], which UnlockNewCategory turns on when Category7
		// is unlocked.
		categories [6].transform.GetChild (1).gameObject.SetActive (false);
			

	}

	public void OnTiarasButtonClicked()
	{
		grids[0].SetActive(false);
		grids[1].SetActive(false);
		grids[2].SetActive(false);
		grids[3].SetActive(false);
		grids[4].SetActive(false);
		grids[5].SetActive(false);
		grids[6].SetActive(false);
		grids[7].SetActive(true);


		// Same for categories[7], which UnlockNewCategory turns on for Category8.
		categories [7].transform.GetChild (1).gameObject.SetActive (false);
	


	}

	public void OnCameraButtonClicked()
	{
		Debug.Log ("Camera Buttun Clicked");
	}

	public void OnLensItemClicked(GameObject item)
	{
		// The button's GameObject name serves as both the eyeLensesList key and the texture name
		// under Resources/Lenses, so every lens button must be named after an existing key.
		itemToUnlock = GameManager.Instance.eyeLensesList[item.name];
		if (!itemToUnlock.isLocked) 
		{

			EmitShineParticles.Instance.EmitTheParticles();
			// Resources.Load returns null when no texture exists at that path, leaving the layer
			// blank; MakePixelPerfect then sizes the widget to the loaded texture.
			girlCharacteristics[0].mainTexture = Resources.Load<Texture>("Lenses/"+item.name);
			girlCharacteristics[0].MakePixelPerfect();

		} 
		else 
		{
			// For a locked item, the item, a label and a preview texture are stored on the
			// InAppPurchases singleton, and then the watch-video popup is pushed.
			InAppPurchases.Instance.itemToUnlock=itemToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Lens";
			InAppPurchases.Instance.itemToUnlockTexture = Resources.Load<Texture>("Lenses/"+item.name);
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
		}

	

	}

	public void OnLipsItemClicked(GameObject item)
	{

		// Same flow as the lens handler, writing layer 1 from Resources/Lips.
		itemToUnlock = GameManager.Instance.lipsList[item.name];
		if (!itemToUnlock.isLocked) 
		{
			
			EmitShineParticles.Instance.EmitTheParticles();
			girlCharacteristics[1].mainTexture = Resources.Load<Texture>("Lips/"+item.name);
			girlCharacteristics[1].MakePixelPerfect();

		} 
		else 
		{
			InAppPurchases.Instance.itemToUnlock=itemToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Lip";
			InAppPurchases.Instance.itemToUnlockTexture = Resources.Load<Texture>("Lips/"+item.name);
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
		}





	}

	public void OnMaskaraLashesItemClicked(GameObject item)
	{
		
		itemToUnlock = GameManager.Instance.maskaraLashesList[item.name];
		if (!itemToUnlock.isLocked) 
		{
			
			EmitShineParticles.Instance.EmitTheParticles();
			girlCharacteristics[2].mainTexture = Resources.Load<Texture>("Lashes/"+item.name);
			girlCharacteristics[2].MakePixelPerfect();

		} 
		else 
		{
			InAppPurchases.Instance.itemToUnlock=itemToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Maskara";
			InAppPurchases.Instance.itemToUnlockTexture = Resources.Load<Texture>("Lashes/"+item.name);
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
		}


	}

	public void OnBlushonItemClicked(GameObject item)
	{
		itemToUnlock = GameManager.Instance.blushonList[item.name];
		if (!itemToUnlock.isLocked) 
		{
			
			EmitShineParticles.Instance.EmitTheParticles();
			girlCharacteristics[3].mainTexture = Resources.Load<Texture>("Blushon/"+item.name);
			girlCharacteristics[3].MakePixelPerfect();

		} 
		else 
		{
			InAppPurchases.Instance.itemToUnlock=itemToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Blushon";
			InAppPurchases.Instance.itemToUnlockTexture = Resources.Load<Texture>("Blushon/"+item.name);
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
		}





	}

	public void OnEyeShadowItemClicked(GameObject item)
	{
		itemToUnlock = GameManager.Instance.eyeShadowList[item.name];
		if (!itemToUnlock.isLocked) 
		{
			
			EmitShineParticles.Instance.EmitTheParticles();
			girlCharacteristics[4].mainTexture = Resources.Load<Texture>("EyeShadow/"+item.name);
			// Choosing an eye shadow, or a hair style below, turns the Next button on; other items
			// do not.
			nextButton.SetActive(true);
			girlCharacteristics[4].MakePixelPerfect();

		} 
		else 
		{
			InAppPurchases.Instance.itemToUnlock=itemToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Eye Shadow";
			InAppPurchases.Instance.itemToUnlockTexture = Resources.Load<Texture>("EyeShadow/"+item.name);
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
		}
	}

	public void OnEyePencilItemClicked(GameObject item)
	{
		itemToUnlock = GameManager.Instance.eyePencilList[item.name];
		if (!itemToUnlock.isLocked) 
		{

			EmitShineParticles.Instance.EmitTheParticles();
			girlCharacteristics[5].mainTexture = Resources.Load<Texture>("EyePencil/"+item.name);
			girlCharacteristics[5].MakePixelPerfect();

		} 
		else 
		{
			InAppPurchases.Instance.itemToUnlock=itemToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Eye Pencil";
			InAppPurchases.Instance.itemToUnlockTexture = Resources.Load<Texture>("EyePencil/"+item.name);
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
		}



	}

	public void OnTiaraItemClicked(GameObject item)
	{

		itemToUnlock = GameManager.Instance.tiaraList[item.name];
		if (!itemToUnlock.isLocked) 
		{
			
			EmitShineParticles.Instance.EmitTheParticles();
			// A tiara fills two layers, 6 and 7, from two folders using the same name; the locked
			// preview uses only the TiaraFrame2 texture.
			girlCharacteristics[6].mainTexture = Resources.Load<Texture>("TiaraFrame1/"+item.name);
			girlCharacteristics[6].MakePixelPerfect();

			girlCharacteristics[7].mainTexture = Resources.Load<Texture>("TiaraFrame2/"+item.name);
			girlCharacteristics[7].MakePixelPerfect();

		} 
		else 
		{
			InAppPurchases.Instance.itemToUnlock=itemToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Tiara";
			InAppPurchases.Instance.itemToUnlockTexture = Resources.Load<Texture>("TiaraFrame2/"+item.name);
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
		}

	}

	public void OnHairItemClicked(GameObject item)
	{
		itemToUnlock = GameManager.Instance.hairsList[item.name];
		if (!itemToUnlock.isLocked) 
		{

			EmitShineParticles.Instance.EmitTheParticles();
			// Hair fills the front and back layers, 8 and 9.
			girlCharacteristics[8].mainTexture = Resources.Load<Texture>("HairFront/"+item.name);
			girlCharacteristics[8].MakePixelPerfect();

			girlCharacteristics[9].mainTexture = Resources.Load<Texture>("HairBack/"+item.name);
			nextButton.SetActive(true);
			girlCharacteristics[9].MakePixelPerfect();

			// The hair object is then hidden, and no code in this panel sets it active again.
			hair.SetActive(false);

		} 
		else 
		{
			InAppPurchases.Instance.itemToUnlock=itemToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Hair";
			InAppPurchases.Instance.itemToUnlockTexture = Resources.Load<Texture>("HairFront/"+item.name);
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
		}








	}
	public void OnToolsTweenFinished(UICenterOnChild centerOnChild)
	{
		// Re-enables the UICenterOnChild passed in by the tween callback, so it can recenter the
		// scroll view.
		centerOnChild.enabled = true;
	}
		
	public void ActivateNextButton()
	{
	}

	public void OnNextButtonClicked()
	{
		// ShowAd hides the banner and shows the GAMEOVER ad. The flag set next is read by
		// SurprizeBox, which shortens its icon delay from 15 to 5 seconds.
		ShowAd ();
       
        AdvertisementManager.Instance.firstSessionPlayed = true;
		
		// Resetting before PlayForward replays the fade from its start state on every press.
		gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
		gameObject.GetComponent<TweenAlpha>().PlayForward();

		// Particles fire one second later through ShowParticles, because Invoke takes a method
		// name.
		Invoke ("ShowParticles", 1f);

		// The editing controls give way to the photo-frame panel; Next stays hidden until another
		// eye shadow or hair choice turns it on.
		previousGrid.SetActive (false);
		sideGrid.SetActive (false);
		settingsBtn.SetActive (false);
		photoFramePanel.SetActive (true);
		nextButton.SetActive (false);
	}
		
	private void ShowParticles()
	{
		EmitShineParticles.Instance.EmitTheParticles();
	}

	private void ShowAd()
	{       
        AdvertisementManager.Instance.HideBannerAd();
		AdvertisementManager.Instance.ShowAd (eAdsLoop.GAMEOVER);
	}

	public void OnReplayPressed()
	{     
		// Frees assets that nothing references any more before returning to the selection screen.
		Resources.UnloadUnusedAssets ();
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.SelectionScene);
	
	}

	public void OnHomeButtonPressed()
	{  
        // Unlike replay, going to the main menu also hides the banner.
        AdvertisementManager.Instance.HideBannerAd();
		Resources.UnloadUnusedAssets ();
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.MainMenu);
	}

	public void OnSharingButtonPressed()
	{
		Resources.UnloadUnusedAssets ();
		SoundManager.Instance.PlayButtonClickSound ();

		// The off set is hidden and the on set shown before the share call; DeActivePanels
		// restores both one second later.
		foreach(GameObject btn in offButton)
		{
			btn.SetActive (false);
            
        }

		foreach(GameObject btn in onButton)
		{
			btn.SetActive (true);
        }

	
		

		NativeShareTest.Instance.OnShare ();

		StartCoroutine (DeActivePanels (1f));

	}

	IEnumerator DeActivePanels(float duration)
	{
		// WaitForSeconds uses scaled time, so with a time scale of 0 the swapped buttons stay
		// swapped.
		yield return new WaitForSeconds (duration);
		foreach(GameObject btn in offButton)
		{
			btn.SetActive (true);         
		}

		foreach(GameObject btn in onButton)
		{
			btn.SetActive (false);       
		}
	}

		

	#region ----------------------------- Update UI -------------------------------

	/// <summary>
	/// Repeats Start's initializers so that items unlocked since the screen opened are revealed;
	/// nothing is hidden again.
	/// </summary>
	public void UpdateUIChanges()
	{
		InitializeCatgoriesArray ();
		InitializeBlushonsArray ();
		InitializeLensArray ();
		InitializeEyePencilsArray ();
		InitializeEyeShadowArray ();
		InitializeHairsArray ();
		InitializeLipsArray ();
		InitializeMaskarasArray ();
		InitializeTiarasArray ();
	}

	public void UnlockNewCategory(string id)
	{
		// Only Category7 and Category8 have an effect: each shows the second child of
		// categories[6] or categories[7], which the hair or tiara tab hides when opened. Any other
		// id is ignored.
		if (id == "Category7") 
		{

			categories [6].transform.GetChild (1).gameObject.SetActive (true);
		}
		if (id == "Category8") 
		{
			categories [7].transform.GetChild (1).gameObject.SetActive (true);

		}
	}




	#endregion




}
