/*
 * Runs the game's scripts without Unity. LoadScene builds the managers and one inactive prefab per
 * GameState, and its first frame pushes the main menu. Main then reads commands from standard
 * input until input ends. Execute turns each command into a push, a click, a wait or a printout,
 * and then prints the top state. A click calls, through reflection, a public method on an active
 * object of the top panel, as a button would. The prefab builders create the objects and fields
 * that the panel scripts read.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using GameState = GameNavigationController.GameState;

/// <summary>
/// Does the engine's part: builds the scene that the scripts expect, drives the frames and turns
/// typed commands into button clicks.
/// </summary>
public static class Program
{
	public static void Main()
	{
		LoadScene();
		Console.WriteLine("top: " + GameNavigationController.Instance.TopState);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				Execute(line);
			}
			catch (Exception e)
			{
				// Scripts are called through reflection, which wraps what they throw in a
				// TargetInvocationException, so the inner message is the one printed; a bad
				// command leaves the loop running.
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	/// <summary>
	/// Starts the game afresh: the managers, one inactive prefab per GameState, and a first frame.
	/// </summary>
	public static void LoadScene()
	{
		// Clears every behaviour and timer and rereads the saved prefs, so each call starts like a
		// fresh run that keeps only saved progress.
		Engine.Reset();
		new GameObject("GameManager").AddComponent<GameManager>();
		new GameObject("InAppPurchases").AddComponent<InAppPurchases>();
		new GameObject("AdvertisementManager").AddComponent<AdvertisementManager>();
		GameObject sound = new GameObject("ButtonClickSound");
		sound.AddComponent<SoundManager>();
		sound.AddComponent<AudioSource>();
		GameObject particles = new GameObject("ShineParticles");
		particles.AddComponent<EmitShineParticles>();
		particles.AddComponent<ParticleSystem>();
		// PushPanel indexes panels by the state's number, so the prefabs must follow the enum's
		// order, which GetValues gives for these values 0 to 9. The controller is already awake at
		// this point; panels only has to be set before its Start runs.
		new GameObject("GameNavigationController").AddComponent<GameNavigationController>().panels = Enum.GetValues<GameState>().Select(state => Panel(state).gameObject).ToArray();
		// Runs the controller's Start, which pushes MainMenu; before this the stack is empty and
		// TopState would fail.
		Engine.Frame();
	}

	public static void Execute(string command)
	{
		// Extra spaces are dropped, and an empty line prints nothing; a missing argument throws an
		// index error that Main reports.
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words[0])
		{
			case "push":
				GameNavigationController.Instance.PushPanel(Enum.Parse<GameState>(words[1]));
				// A pushed panel wakes at once but gets Start only inside a frame, so each push
				// and click is followed by one.
				Engine.Frame();
				break;
			case "click":
				// An object name that is not found gives a null parameter rather than an error.
				Click(words[1], words.Length > 2 ? Find(words[2]) : null);
				Engine.Frame();
				break;
			case "wait":
				// The invariant culture reads "0.5" the same on every machine. Run rounds to
				// frames of 1/30 s, so "wait 1" runs 30 frames and "wait 0.01" runs none.
				Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "show":
				Show(GameNavigationController.Instance.TopPanel, "");
				break;
			default:
				Console.WriteLine("commands: push <GameState>, click <Method> [<ObjectName>], wait <seconds>, show");
				break;
		}
		Console.WriteLine("top: " + GameNavigationController.Instance.TopState);
	}

	/// <summary>
	/// The object of that name in the top panel, or null.
	/// </summary>
	public static GameObject Find(string name)
	{
		return Find(GameNavigationController.Instance.TopPanel, name);
	}

	/// <summary>
	/// Searches depth first, testing the object itself before its children; unlike Click, it
	/// searches inactive objects too.
	/// </summary>
	static GameObject Find(GameObject parent, string name)
	{
		if (parent.name == name)
			return parent;
		foreach (Transform child in parent.transform)
		{
			GameObject found = Find(child.gameObject, name);
			if (found != null)
				return found;
		}
		return null;
	}

	/// <summary>
	/// What an NGUI button does: calls the public method of that name on a script of an active object
	/// of the top panel.
	/// </summary>
	static void Click(string method, GameObject parameter)
	{
		if (!Click(GameNavigationController.Instance.TopPanel, method, parameter))
			Console.WriteLine("no button of the top panel calls " + method);
	}

	static bool Click(GameObject clicked, string method, GameObject parameter)
	{
		// An inactive object hides its whole subtree, as a hidden button cannot be pressed.
		if (!clicked.activeSelf)
			return false;
		foreach (MonoBehaviour script in clicked.GetComponents<MonoBehaviour>())
		{
			// Only public methods match the name; the first script in component order that has one
			// wins, before any child is tried.
			MethodInfo info = script.GetType().GetMethod(method);
			if (info != null)
			{
				// A method with no parameters is called bare; otherwise the object found by name,
				// or null, is its only argument.
				info.Invoke(script, info.GetParameters().Length == 0 ? null : new object[] { parameter });
				return true;
			}
		}
		foreach (Transform child in clicked.transform)
		{
			if (Click(child.gameObject, method, parameter))
				return true;
		}
		return false;
	}

	static void Show(GameObject shown, string indent)
	{
		if (!shown.activeSelf)
			return;
		string line = indent + shown.name;
		UITexture texture = shown.GetComponent<UITexture>();
		if (texture != null)
			line += " [" + (texture.mainTexture == null ? "no texture" : texture.mainTexture.name) + ", alpha " + texture.alpha.ToString("0.##", CultureInfo.InvariantCulture) + "]";
		UILabel label = shown.GetComponent<UILabel>();
		if (label != null)
			line += " \"" + label.text + "\"";
		Console.WriteLine(line);
		foreach (Transform child in shown.transform)
			Show(child.gameObject, indent + "  ");
	}

	#region ------- The prefabs, with the fields that the scripts read --------

	/// <summary>
	/// States without a case of their own, such as MainMenu, get a bare BasePanel.
	/// </summary>
	static Component Panel(GameState state)
	{
		switch (state)
		{
			case GameState.SelectionScene:
				return Prefab<SelectionScreenPanel>(state);
			case GameState.MakeupScreen:
				return MakeupScreen();
			case GameState.Store:
				return Store();
			case GameState.StoreCongratzPopUp:
				StoreCongratzPopup congratz = Prefab<StoreCongratzPopup>(state);
				congratz.gameObject.AddComponent<UITexture>();
				// Fades from alpha 1 to 0 once a script plays it; Fade leaves the tween disabled
				// until then.
				Fade(congratz.gameObject, 1f, 0f);
				return congratz;
			case GameState.WatchVideoPopUp:
				WatchVideoPopup watch = Prefab<WatchVideoPopup>(state);
				watch.itemText = Child(watch.gameObject, "ItemName", true).AddComponent<UILabel>();
				watch.itemTexture = Picture(watch.gameObject, "ItemPicture", null);
				return watch;
			case GameState.TryLaterVideoPopUp:
				return Prefab<TryLaterVideoPopup>(state);
			case GameState.PrivacyPolicy:
				return Prefab<PrivacyPolicyPanel>(state);
			case GameState.RateUs:
				RateScript rate = Prefab<RateScript>(state);
				rate.emptyStar = Art("EmptyStar");
				rate.fullStar = Art("FullStar");
				rate.starsRoot = Child(rate.gameObject, "Stars", true);
				for (int star = 1; star <= 5; star++)
					Picture(rate.starsRoot, star.ToString(), rate.emptyStar);
				return rate;
			default:
				return Prefab<BasePanel>(state);
		}
	}

	static MakeupScreenPanel MakeupScreen()
	{
		MakeupScreenPanel screen = Prefab<MakeupScreenPanel>(GameState.MakeupScreen);
		GameObject panel = screen.gameObject;
		panel.AddComponent<UITexture>();
		Fade(panel, 0f, 1f);

		GameObject tabs = Child(panel, "Categories", true);
		// Each of Category1 to Category8 sits inactive inside an inactive Tab1 to Tab8; the array
		// holds the inner objects, in that order.
		screen.categories = Enumerable.Range(1, 8).Select(category => Child(Child(tabs, "Tab" + category, false), "Category" + category, false)).ToArray();
		foreach (GameObject category in screen.categories)
		{
			Child(category, "Icon", true);
			Child(category, "Badge", true);
		}

		// Grid order: 0 lens, 1 lips, 2 mascara, 3 blush, 4 eye shadow, 5 hair, 6 eye pencil, 7 tiara.
		string[] kinds = { "Lens", "Lips", "Lashes", "Blushon", "EyeShadow", "Hair", "EyePencil", "Tiara" };
		// Only LensGrid, grid 0, starts active.
		screen.grids = kinds.Select((kind, grid) => Child(panel, kind + "Grid", grid == 0)).ToArray();
		// Four items per grid, named kind plus 1 to 4, such as Lips3 under LipsGrid; these are the
		// same ids that GameManager creates.
		GameObject[][] items = kinds.Select((kind, grid) => Enumerable.Range(1, 4).Select(item => Child(screen.grids[grid], kind + item, true)).ToArray()).ToArray();
		foreach (GameObject item in items.SelectMany(grid => grid))
			Child(item, "Lock", true);
		screen.lens = items[0];
		screen.lips = items[1];
		screen.maskaras = items[2];
		screen.blushOns = items[3];
		screen.eyeShadows = items[4];
		screen.hairs = items[5];
		screen.eyePencils = items[6];
		screen.tiaras = items[7];

		GameObject girl = Child(panel, "Girl", true);
		screen.hair = Child(girl, "DefaultHair", true);
		// Ten picture layers in this fixed order, each starting with no texture.
		screen.girlCharacteristics = new[] { "Lens", "Lips", "Lashes", "Blushon", "EyeShadow", "EyePencil", "TiaraFrame1", "TiaraFrame2", "HairFront", "HairBack" }.Select(layer => Picture(girl, layer, null)).ToArray();
		UITexture shine = Picture(girl, "TiaraShine", null);
		shine.alpha = 0f;
		screen.tiaraShine = shine.gameObject;

		screen.previousGrid = Child(panel, "PreviousGrid", true);
		screen.sideGrid = Child(panel, "SideGrid", true);
		screen.settingsBtn = Child(panel, "SettingsButton", true);
		screen.nextButton = Child(panel, "NextButton", false);
		screen.photoFramePanel = Child(panel, "PhotoFramePanel", false);
		screen.offButton = new[] { Child(screen.photoFramePanel, "ShareButtonOff", true) };
		screen.onButton = new[] { Child(screen.photoFramePanel, "ShareButtonOn", false) };

		// The panel is inactive, so this SurprizeBox, like the panel's other scripts, wakes only
		// in the copy that PushPanel makes.
		SurprizeBox box = Child(panel, "SurprizeBox", true).AddComponent<SurprizeBox>();
		box.gameObject.AddComponent<TweenScale>();
		box.categoriesText = new[] { "Hairs", "Tiaras" };
		box.categoriesTextures = new[] { Art("Hairs"), Art("Tiaras") };
		return screen;
	}

	static StorePanel Store()
	{
		StorePanel store = Prefab<StorePanel>(GameState.Store);
		store.itemsTextures = new[] { Art("Hairs"), Art("Tiaras") };
		store.watchVideoButtons = new[] { Button(store.gameObject, "WatchHairs", "WatchButton"), Button(store.gameObject, "WatchTiaras", "WatchButton") };
		store.buyButton = Button(store.gameObject, "BuyEverything", "BuyButton").GetComponent<UIButton>();
		store.watchButtonGreyed = Art("WatchButtonGreyed");
		store.buyButtonGreyed = Art("BuyButtonGreyed");
		return store;
	}

	static T Prefab<T>(GameState state) where T : Component, new()
	{
		GameObject prefab = new GameObject(state.ToString());
		// Deactivated before AddComponent, so the prefab's own script never wakes; only the copy
		// that PushPanel instantiates and activates gets Awake and Start.
		prefab.SetActive(false);
		return prefab.AddComponent<T>();
	}

	static GameObject Child(GameObject parent, string name, bool active)
	{
		GameObject child = new GameObject(name);
		// Parented before SetActive, so that activating a child under an inactive prefab wakes
		// nothing.
		child.transform.parent = parent.transform;
		child.SetActive(active);
		return child;
	}

	static UITexture Picture(GameObject parent, string name, Texture texture)
	{
		UITexture picture = Child(parent, name, true).AddComponent<UITexture>();
		picture.mainTexture = texture;
		return picture;
	}

	static UITexture Button(GameObject parent, string name, string texture)
	{
		UITexture button = Picture(parent, name, Art(texture));
		button.gameObject.AddComponent<UIButton>();
		return button;
	}

	static void Fade(GameObject panel, float from, float to)
	{
		TweenAlpha fade = panel.AddComponent<TweenAlpha>();
		fade.from = from;
		fade.to = to;
		// Disabled, so that frames do not run the tween until a script plays it.
		fade.enabled = false;
	}

	static Texture Art(string name)
	{
		// Holds only a name, which Show prints in place of the picture.
		Texture art = new Texture();
		art.name = name;
		return art;
	}

	#endregion
}
