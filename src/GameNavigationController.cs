using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the stack of open panels: each push instantiates a fresh panel on top of those under it.
/// </summary>
public class GameNavigationController : MonoBehaviour
{
	public enum GameState
	{
		MainMenu,
		SelectionScene,
		WashingScreen,
		MakeupScreen,
		Store,
		StoreCongratzPopUp,
		WatchVideoPopUp,
		TryLaterVideoPopUp,
		PrivacyPolicy,
		RateUs
	}

	public static GameNavigationController Instance;

	/// <summary>
	/// One prefab for each GameState, in the enum's order.
	/// </summary>
	public GameObject[] panels;

	private List<GameState> states = new List<GameState>();
	private List<GameObject> openPanels = new List<GameObject>();

	public GameState TopState
	{
		get { return states[states.Count - 1]; }
	}

	public GameObject TopPanel
	{
		get { return openPanels[openPanels.Count - 1]; }
	}

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		PushPanel(GameState.MainMenu);
	}

	public void PushPanel(GameState state)
	{
		GameObject panel = Instantiate(panels[(int)state]);
		states.Add(state);
		openPanels.Add(panel);
		panel.SetActive(true);
	}

	public void PopMenu()
	{
		Destroy(TopPanel);
		states.RemoveAt(states.Count - 1);
		openPanels.RemoveAt(openPanels.Count - 1);
	}

	/// <summary>
	/// Pops until the state is on top; the bottom panel stays.
	/// </summary>
	public void PopMenuToState(GameState state)
	{
		while (states.Count > 1 && TopState != state)
		{
			PopMenu();
		}
	}
}
