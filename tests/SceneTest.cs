using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the start's scene (GameScene) for each test, in a working folder that holds a copy of the
/// shipped Assets, so that files the game writes never touch the repository. The game's log is
/// captured in Log.
/// </summary>
public abstract class SceneTest : IDisposable
{
	static readonly string WorkDir = MakeWorkDir();
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter Log = new StringWriter();

	/// <summary>Without loadScene the test starts from an empty scene.</summary>
	protected SceneTest(bool loadScene = true)
	{
		Directory.SetCurrentDirectory(WorkDir);
		Console.SetOut(Log);
		if (loadScene)
			GameScene.Load();
		else
			Engine.Reset();
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Engine.Reset();
	}

	static string MakeWorkDir([CallerFilePath] string source = "")
	{
		string repo = Path.GetDirectoryName(Path.GetDirectoryName(source));
		string work = Path.Combine(Path.GetTempPath(), "runner-tests-" + Environment.ProcessId);
		foreach (string file in Directory.GetFiles(Path.Combine(repo, "Assets"), "*", SearchOption.AllDirectories))
		{
			string copy = Path.Combine(work, Path.GetRelativePath(repo, file));
			Directory.CreateDirectory(Path.GetDirectoryName(copy));
			File.Copy(file, copy, true);
		}
		return work;
	}

	/// <summary>Runs the loaders until GameLoader has removed the splash.</summary>
	protected void LoadGame()
	{
		Engine.Run(8);
		Assert.True(GameLoader.Instance.IsLoaded, "the loader chain did not complete");
	}

	/// <summary>Loads, then stands behind the licence check as a paying install would.</summary>
	protected void LoadBehindLicence()
	{
		LoadGame();
		GameManager.Instance.GameFollowingPlayer = false;
		MainUI_Controller.Instance.ShowHide_MainUI(true);
	}

	/// <summary>
	/// Starts a run from the main menu's Play button, on a launch that has shown the tutorial; on an
	/// empty street no obstacle group is laid.
	/// </summary>
	protected void StartRun(bool emptyStreet = false)
	{
		PlayerPrefs.SetInt("KEY_TUTORIALS_SHOWN", 1);
		LoadBehindLicence();
		ObstacleManager.Instance.enabled = !emptyStreet;
		MainUI_Controller.Instance.OnClick_PlayButton();
		Engine.Run(1);
	}

	/// <summary>Holds a key for one frame and releases it.</summary>
	protected static void Press(KeyCode key)
	{
		Input.SetKey(key, true);
		Engine.Step();
		Input.SetKey(key, false);
		Engine.Step();
	}

	/// <summary>The text of the label a scene binds to a script's value.</summary>
	protected static string Label(GameObject panel, string name)
	{
		return panel.transform.Find(name).GetComponent<dfLabel>().Text;
	}

	/// <summary>The text of label number child in a set of labels (mission lines).</summary>
	protected static string Text(Transform set, int child)
	{
		return set.GetChild(child).GetComponent<dfLabel>().Text;
	}

	protected void AssertNoErrors()
	{
		Assert.DoesNotContain("Exception", Log.ToString());
	}
}
