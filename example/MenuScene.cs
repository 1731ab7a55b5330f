using UnityEngine;

// Does Unity's part for the menu scene and no more: builds it from the game's classes, runs frames and taps its buttons.
public class MenuScene
{
	/// <summary>
	/// Kept so callers can read the camera scripts' enabled flags and each page's activeSelf after
	/// taps.
	/// </summary>
	public GameObject mg_Camera;
	public GameObject mg_MenuPage;
	public GameObject mg_SettingsPage;
	public GameObject mg_StorePage;

	// Pages that start hidden are built inactive, and the whole scene comes active once every field is set, as a loaded scene does.
	public static MenuScene Build ()
	{
		MenuScene scene = new MenuScene ();
		GameObject root = new GameObject ("MenuScene");
		// While the root is inactive, the refresh in each AddComponent sends no Awake or OnEnable,
		// so no script runs with its fields still unset; scripts on the settings and store pages
		// get these calls only once their page is shown.
		root.SetActive (false);

		scene.mg_Camera = Make ("Main Camera", root, 0f, 0f);
		scene.mg_Camera.AddComponent<MenuCameraMovementScript> ();
		// The drag camera starts disabled, and the tests expect it switched on once the intro ends
		// or is skipped.
		scene.mg_Camera.AddComponent<CameraTouchMovementControlMenu> ().enabled = false;

		GameObject temp_sSound = Make ("SoundManager", root, 0f, 0f);
		temp_sSound.AddComponent<AudioSource> ();
		SoundManager temp_sSoundManager = temp_sSound.AddComponent<SoundManager> ();
		temp_sSoundManager.ButtonClip = Clip ("ButtonClip");
		temp_sSoundManager.GearChnageSound = Clip ("GearChnageSound");
		temp_sSoundManager.Hitsound = Clip ("Hitsound");
		temp_sSoundManager.LevelCompleteSound = Clip ("LevelCompleteSound");
		temp_sSoundManager.LevelFailedSound = Clip ("LevelFailedSound");
		temp_sSoundManager.CountDownSound = Clip ("CountDownSound");
		Make ("SoundButtonManager", root, 0f, 0f).AddComponent<SoundButtonManager> ();

		scene.mg_MenuPage = Make ("MenuPage", root, 0f, 0f);
		GameObject temp_sBackground = Make ("MenuBackground", scene.mg_MenuPage, 0f, 0f);
		temp_sBackground.AddComponent<SpriteRenderer> ();
		MenuPageHandler temp_sMenu = scene.mg_MenuPage.AddComponent<MenuPageHandler> ();
		temp_sMenu._cameraObj = scene.mg_Camera;
		temp_sMenu.AllElements = new GameObject[] {
			temp_sBackground, Make ("Logo", scene.mg_MenuPage, 0f, 3f),
			Button ("PlayButton", scene.mg_MenuPage, 0f, 1f), Button ("SettingsButton", scene.mg_MenuPage, -3f, -2f),
			Button ("StoreButton", scene.mg_MenuPage, 0f, -2f), Button ("MoreGamesButton", scene.mg_MenuPage, 3f, -2f)
		};

		scene.mg_SettingsPage = Make ("SettingsPage", root, 0f, 0f);
		scene.mg_SettingsPage.SetActive (false);
		GameObject temp_sSoundHandler = Button ("SoundHandler", scene.mg_SettingsPage, -2f, 0f);
		temp_sSoundHandler.AddComponent<SpriteRenderer> ();
		SoundButtonManager temp_sSoundButton = temp_sSoundHandler.AddComponent<SoundButtonManager> ();
		temp_sSoundButton.isSoundButton = true;
		// Index 0 is the on sprite and index 1 the off sprite; the tests read the sprite name to
		// tell the sound state.
		temp_sSoundButton.soundTextures = new Sprite[] { new Sprite { name = "SoundOn" }, new Sprite { name = "SoundOff" } };
		scene.mg_SettingsPage.AddComponent<SettingsPageHandler> ().AllElements = new GameObject[] {
			Make ("SettingsTitle", scene.mg_SettingsPage, 0f, 3f), temp_sSoundHandler,
			Button ("PromoCodeButton", scene.mg_SettingsPage, 0f, 0f), Button ("MoreGamesButton", scene.mg_SettingsPage, 2f, 0f),
			Button ("HomeButton", scene.mg_SettingsPage, 0f, -3f)
		};

		scene.mg_StorePage = Make ("StorePage", root, 0f, 0f);
		scene.mg_StorePage.SetActive (false);
		Store_RS temp_sStore = scene.mg_StorePage.AddComponent<Store_RS> ();
		temp_sStore.Btn_Buy_UnLckLvlnTrucks = Button ("UnlockAllBuy", scene.mg_StorePage, -2f, 0f);
		temp_sStore.Btn_Buy_UnLckAllLevels = Button ("UnlockLevelBuy", scene.mg_StorePage, 0f, 0f);
		temp_sStore.Btn_Buy_NoAds = Button ("NoAdsBuy", scene.mg_StorePage, 2f, 0f);
		scene.mg_StorePage.AddComponent<StorePageHandler> ().AllElements = new GameObject[] {
			Make ("StoreTitle", scene.mg_StorePage, 0f, 3f), temp_sStore.Btn_Buy_UnLckLvlnTrucks, temp_sStore.Btn_Buy_UnLckAllLevels,
			temp_sStore.Btn_Buy_NoAds, Button ("MoreGamesButton", scene.mg_StorePage, 2f, -3f), Button ("HomeButton", scene.mg_StorePage, 0f, -3f)
		};

		MenuSceneManager temp_sManager = Make ("MenuSceneManager", root, 0f, 0f).AddComponent<MenuSceneManager> ();
		temp_sManager.mg_MenuPage = scene.mg_MenuPage;
		temp_sManager.mg_SettingsPage = scene.mg_SettingsPage;
		temp_sManager.mg_StorePage = scene.mg_StorePage;

		root.SetActive (true);
		return scene;
	}

	static GameObject Make (string name, GameObject parent, float x, float y)
	{
		GameObject temp_sG = new GameObject (name);
		temp_sG.transform.parent = parent.transform;
		temp_sG.transform.position = new Vector3 (x, y, 0f);
		return temp_sG;
	}

	static GameObject Button (string name, GameObject page, float x, float y)
	{
		GameObject temp_sG = Make (name, page, x, y);
		// The stub collider is 1 by 1 around the position, so a tap counts within 0.5 on each
		// axis; on any one page the buttons sit at least 2 apart and never overlap.
		temp_sG.AddComponent<Collider2D> ();
		temp_sG.AddComponent<ButtonTouchAnimation> ().enabled = false;
		return temp_sG;
	}

	static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}

	public void Frames (int count)
	{
		// Each frame advances tweens by the stub's fixed 0.05 s, so 20 frames make one second.
		for (int i = 0; i < count; i++)
			UnityHost.Frame ();
	}

	// Mouse down one frame, up the next, then frames enough for the animations; at the named active button, else at an empty point.
	public void Tap (string name)
	{
		GameObject temp_sButton = GameObject.Find (name);
		// Find skips inactive objects, so a name shared by several pages, such as HomeButton or
		// MoreGamesButton, hits the copy on the shown page; a hidden or unknown name falls back to
		// (100, 100), outside every button.
		Input.mousePosition = temp_sButton ? temp_sButton.transform.position : new Vector3 (100f, 100f, 0f);
		UnityHost.Frame (true, false);
		UnityHost.Frame (false, true);
		Frames (40);
	}
}
