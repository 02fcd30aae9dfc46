using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using GameState = GameNavigationController.GameState;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example's scene from empty prefs, with a video ready and billing unpaid,
/// and runs the example's commands.
/// </summary>
public abstract class SceneTest
{
	private readonly StringWriter output = new StringWriter();

	protected SceneTest()
	{
		File.Delete(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
		AdNetwork.videoReady = true;
		Billing.paidInTest = false;
		Console.SetOut(output);
		Program.LoadScene();
	}

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	protected string Run(params string[] commands)
	{
		int start = output.ToString().Length;
		foreach (string command in commands)
			Program.Execute(command);
		return output.ToString().Substring(start);
	}

	protected static GameState Top
	{
		get { return GameNavigationController.Instance.TopState; }
	}

	protected static bool Shown(string name)
	{
		return Program.Find(name).activeSelf;
	}

	protected static bool ChildShown(GameObject parent, int child)
	{
		return parent.transform.GetChild(child).gameObject.activeSelf;
	}

	protected static BaseItem Item(string id)
	{
		return GameManager.Instance.AllLists.First(list => list.ContainsKey(id))[id];
	}
}
