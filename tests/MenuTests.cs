using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from a clean scene and empty PlayerPrefs, and reads what the scene logs.
public class MenuTests
{
	MenuScene scene;
	StringWriter log = new StringWriter ();

	public MenuTests ()
	{
		UnityHost.Reset ();
		Prime31.GoogleIABManager.Reset ();
		Console.SetOut (log);
		scene = MenuScene.Build ();
		scene.Frames (20);
		scene.Tap ("nothing");
	}

	[Fact]
	public void PlayLoadsTheLoadingSceneForLevelSelection ()
	{
		scene.Tap ("PlayButton");
		Assert.Equal ("LevelSelectionScene", GlobalVariables.g_sSelectedSceneName);
		Assert.Equal ("LoadingScene", Application.loadedLevelName);
		Assert.Contains ("PlayOneShot ButtonClip", log.ToString ());
	}
}
