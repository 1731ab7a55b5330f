using System;
using UnityEngine;

// The menu scene, started: taps each argument in turn, the first during the intro.
MenuScene scene = MenuScene.Build ();
scene.Frames (20);
foreach (string name in args) {
	Console.WriteLine ("-- tap " + name);
	scene.Tap (name);
	Console.WriteLine ("selected page: " + MenuSceneManager.mInstance.mSelectedPAGE + "; volume " + AudioListener.volume + "; intro camera " + scene.mg_Camera.GetComponent<MenuCameraMovementScript> ().enabled
		+ ", touch camera " + scene.mg_Camera.GetComponent<CameraTouchMovementControlMenu> ().enabled);
}
