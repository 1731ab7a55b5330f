using System;
using System.IO;
using Prime31;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from a clean menu scene (built, no frame run yet) and empty PlayerPrefs, and reads what the scene logs.
public class MenuTests
{
	MenuScene scene;
	StringWriter log = new StringWriter ();

	public MenuTests ()
	{
		// Reset comes before Build, so GameObject.Find and the frame loop no longer reach objects
		// from an earlier test.
		UnityHost.Reset ();
		// Clears the billing handlers an earlier test's store page subscribed, so only this
		// scene's handlers get events, and no payment or purchase carries over.
		GoogleIABManager.Reset ();
		GlobalVariables.g_sSelectedSceneName = null;
		// Set before Build, so anything logged from the first Awake on lands in the text that
		// Count and Contains read.
		Console.SetOut (log);
		scene = MenuScene.Build ();
	}

	static GameObject Find (string name) { return GameObject.Find (name); }
	static float Alpha (string name) { return Find (name).GetComponent<SpriteRenderer> ().color.a; }
	static eSELECTEDPAGE Page { get { return MenuSceneManager.mInstance.mSelectedPAGE; } }
	bool IntroCamera { get { return scene.mg_Camera.GetComponent<MenuCameraMovementScript> ().enabled; } }
	bool TouchCamera { get { return scene.mg_Camera.GetComponent<CameraTouchMovementControlMenu> ().enabled; } }
	/// <summary>
	/// Counts matches by splitting: "x A y A" split on "A" gives three pieces, so two matches.
	/// </summary>
	int Count (string text) { return log.ToString ().Split (text).Length - 1; }

	// The saved setting, the sound button's sprite and the volume all say on, or all say off.
	static void AssertSound (bool on)
	{
		Assert.Equal (on ? 1 : 0, PlayerPrefs.GetInt (GlobalVariables.g_sSoundCheck));
		Assert.Equal (on ? "SoundOn" : "SoundOff", Find ("SoundHandler").GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal (on ? 1f : 0f, AudioListener.volume);
	}

	static bool Pressed (string name)
	{
		Input.mousePosition = Find (name).transform.position;
		UnityHost.Frame (true, false);
		// Checked in the mouse-down frame itself, because the 0.2 s press tween lasts four frames
		// and its component removes itself when it ends.
		bool temp_bPressed = Find (name).GetComponent<iTween> ();
		UnityHost.Frame (false, true);
		return temp_bPressed;
	}

	static float Drag ()
	{
		float temp_fX = Find ("Main Camera").transform.position.x;
		// The down frame stores (5, 5) as the last touch and moves by 0, and the held frame at (7,
		// 5) moves the camera by -(7 - 5). The up frame leaves nothing held, so an enabled drag
		// camera gives -2 and a disabled one gives 0.
		Input.mousePosition = new Vector3 (5f, 5f, 0f);
		UnityHost.Frame (true, false);
		Input.mousePosition = new Vector3 (7f, 5f, 0f);
		UnityHost.Frame ();
		UnityHost.Frame (false, true);
		return Find ("Main Camera").transform.position.x - temp_fX;
	}

	[Fact]
	public void MenuIntroWaitsThenAnimatesInAndTakesTaps ()
	{
		// 180 frames are 9 s, still inside the 9.5 s intro, so the background is expected still
		// transparent and the drag camera off; 60 more frames reach 12 s, past the intro.
		scene.Frames (180);
		Assert.Contains ("ad actions for MENU_page", log.ToString ());
		Assert.Equal (0f, Alpha ("MenuBackground"));
		Assert.False (TouchCamera);
		scene.Frames (60);
		Assert.Equal (1f, Alpha ("MenuBackground"));
		Assert.True (TouchCamera && !IntroCamera);
		scene.Tap ("SettingsButton");
		Assert.Equal (eSELECTEDPAGE.Settings, Page);
	}

	[Fact]
	public void TapDuringIntroSkipsIt ()
	{
		scene.Frames (20);
		// A tap during the intro is expected to finish the entry at once: background opaque, logo
		// at full scale and the play button in place.
		scene.Tap ("nothing");
		Assert.Equal (1f, Alpha ("MenuBackground"));
		Assert.Equal (1f, Find ("Logo").transform.localScale.x);
		Assert.Equal (0f, Find ("PlayButton").transform.position.x);
		Assert.True (TouchCamera && !IntroCamera);
		scene.Tap ("StoreButton");
		Assert.Equal (eSELECTEDPAGE.Store, Page);
	}

	[Fact]
	public void PressingAButtonPlaysItsAnimation ()
	{
		scene.Tap ("nothing");
		Assert.True (Pressed ("StoreButton"));
		scene.Frames (40);
		Assert.True (Pressed ("HomeButton"));
		scene.Frames (40);
		Assert.True (Pressed ("SettingsButton"));
		scene.Frames (40);
		Assert.True (Pressed ("SoundHandler"));
	}

	[Fact]
	public void PlayLoadsTheLoadingSceneForLevelSelection ()
	{
		scene.Tap ("nothing");
		scene.Tap ("PlayButton");
		Assert.Equal ("LevelSelectionScene", GlobalVariables.g_sSelectedSceneName);
		Assert.Equal ("LoadingScene", Application.loadedLevelName);
		Assert.Contains ("PlayOneShot ButtonClip", log.ToString ());
	}

	[Fact]
	public void SettingsPageOpensAndHomeComesBack ()
	{
		scene.Tap ("nothing");
		scene.Tap ("SettingsButton");
		Assert.True (scene.mg_SettingsPage.activeSelf && !scene.mg_MenuPage.activeSelf);
		Assert.False (TouchCamera || IntroCamera);
		scene.Tap ("HomeButton");
		Assert.True (scene.mg_MenuPage.activeSelf && !scene.mg_SettingsPage.activeSelf);
		Assert.Equal (eSELECTEDPAGE.Menu, Page);
		Assert.True (TouchCamera);
	}

	[Fact]
	public void SoundButtonAppliesTheSavedSettingAndTurnsItOn ()
	{
		// A saved 0 must silence sound as soon as the menu starts, and one press on the sound
		// button turns all three signs back on.
		PlayerPrefs.SetInt (GlobalVariables.g_sSoundCheck, 0);
		scene.Tap ("nothing");
		Assert.Equal (0f, AudioListener.volume);
		scene.Tap ("SettingsButton");
		scene.Tap ("SoundHandler");
		AssertSound (true);
	}

	[Fact]
	public void StorePageOpensAndHomeComesBack ()
	{
		scene.Tap ("nothing");
		scene.Tap ("StoreButton");
		Assert.True (scene.mg_StorePage.activeSelf && !scene.mg_MenuPage.activeSelf);
		scene.Tap ("HomeButton");
		Assert.True (scene.mg_MenuPage.activeSelf && !scene.mg_StorePage.activeSelf);
		Assert.Equal (eSELECTEDPAGE.Menu, Page);
	}

	[Fact]
	public void UnpaidPurchaseFailsAsksInventoryAgainAndUnlocksNothing ()
	{
		scene.Tap ("nothing");
		scene.Tap ("StoreButton");
		// The console is expected to name the inventory event once per query: once when the store
		// opens and once more after the failed purchase.
		Assert.Equal (1, Count ("queryInventorySucceededEvent"));
		scene.Tap ("UnlockAllBuy");
		Assert.Contains ("unlockallcarsandlevels: unpaid, failed", log.ToString ());
		Assert.Equal (2, Count ("queryInventorySucceededEvent"));
		Assert.Equal (0, PlayerPrefs.GetInt (GlobalVariables.g_SLevelsEnabled) + PlayerPrefs.GetInt (GlobalVariables.g_sEnabledCarCount));
		Assert.True (Find ("UnlockAllBuy") && Find ("UnlockLevelBuy") && Find ("NoAdsBuy"));
	}

	/// <summary>
	/// When owned is set, the purchase sits in the inventory before the store opens and payment
	/// stays off; otherwise payment is on and the button is tapped. For example, the last rows
	/// expect 20 levels, 5 cars, no-ads unset and both unlock buttons hidden, while NoAdsBuy stays.
	/// </summary>
	[Theory]
	[InlineData ("NoAdsBuy", "noads", true, "true", 0, 0, "NoAdsBuy")]
	[InlineData ("NoAdsBuy", "noads", false, "true", 0, 0, "NoAdsBuy")]
	[InlineData ("UnlockLevelBuy", "unlockalllevels", true, "", 20, 0, "UnlockLevelBuy")]
	[InlineData ("UnlockLevelBuy", "unlockalllevels", false, "", 20, 0, "UnlockLevelBuy")]
	[InlineData ("UnlockAllBuy", "unlockallcarsandlevels", true, "", 20, 5, "UnlockAllBuy UnlockLevelBuy")]
	[InlineData ("UnlockAllBuy", "unlockallcarsandlevels", false, "", 20, 5, "UnlockAllBuy UnlockLevelBuy")]
	public void OwnedOrPaidProductUnlocksAndHidesItsButtons (string button, string product, bool owned, string noAds, int levels, int cars, string hidden)
	{
		string sku = "com.integer.policecardrivingtest." + product;
		if (owned)
			GoogleIAB.purchases.Add (new GooglePurchase { productId = sku });
		GoogleIAB.paid = !owned;
		scene.Tap ("nothing");
		scene.Tap ("StoreButton");
		if (!owned)
			scene.Tap (button);
		Assert.Equal (noAds, PlayerPrefs.GetString (gameEnum.NoAds));
		Assert.Equal (levels, PlayerPrefs.GetInt (GlobalVariables.g_SLevelsEnabled));
		Assert.Equal (cars, PlayerPrefs.GetInt (GlobalVariables.g_sEnabledCarCount));
		// A hidden button is inactive, so Find gives null and the bool conversion gives false.
		foreach (string name in new[] { "UnlockAllBuy", "UnlockLevelBuy", "NoAdsBuy" })
			Assert.Equal (!hidden.Contains (name), (bool)Find (name));
	}

	[Fact]
	public void MoreGamesAndPromoCodeGoToClickEventHandler ()
	{
		scene.Tap ("nothing");
		// Three objects are named MoreGamesButton, and each tap reaches the copy on the page being
		// shown, so the menu, settings and store copies each count once.
		scene.Tap ("MoreGamesButton");
		scene.Tap ("SettingsButton");
		scene.Tap ("MoreGamesButton");
		scene.Tap ("PromoCodeButton");
		scene.Tap ("HomeButton");
		scene.Tap ("StoreButton");
		scene.Tap ("MoreGamesButton");
		Assert.Equal (3, Count ("ClickEventHandler: MoreGamesButton"));
		Assert.Equal (1, Count ("ClickEventHandler: PromoCodeButton"));
	}

	[Fact]
	public void CameraMovesInTheIntroThenFollowsTheDragButNotOnOtherPages ()
	{
		scene.Frames (20);
		// One second into the 9.5 s intro, which moves the camera 10 units, it is expected past x
		// = 0.
		Assert.True (Find ("Main Camera").transform.position.x > 0f);
		scene.Tap ("nothing");
		Assert.Equal (-2f, Drag ());
		scene.Tap ("SettingsButton");
		Assert.Equal (0f, Drag ());
	}

	[Fact]
	public void OnlyTheFirstEntryWaitsAndEarlyOrEmptyTapsDoNothing ()
	{
		// This is a bare press and release with no frames after it. The next taps, on
		// SettingsButton and on empty space, are expected to change no page and play no sound.
		// Later taps, including a return to Home and then Store, are expected to work at once.
		UnityHost.Frame (true, false);
		UnityHost.Frame (false, true);
		scene.Tap ("SettingsButton");
		Assert.Equal (eSELECTEDPAGE.Menu, Page);
		scene.Tap ("nothing");
		Assert.Equal (eSELECTEDPAGE.Menu, Page);
		Assert.Equal (0, Count ("PlayOneShot"));
		scene.Tap ("SettingsButton");
		scene.Tap ("HomeButton");
		scene.Tap ("StoreButton");
		Assert.Equal (eSELECTEDPAGE.Store, Page);
	}

	[Fact]
	public void MissingSoundSettingIsOnAndEachTapFlipsIt ()
	{
		AudioListener.volume = 0f;
		scene.Tap ("nothing");
		Assert.Equal (1f, AudioListener.volume);
		scene.Tap ("SettingsButton");
		scene.Tap ("SoundHandler");
		AssertSound (false);
		scene.Tap ("SoundHandler");
		AssertSound (true);
	}

	[Fact]
	public void PausePageTurnsGameplayTapsOnWhenItsFadeCompletes ()
	{
		// These objects have no parent and start active, so they still join the global frame loop
		// that scene.Frames runs.
		GameObject temp_sPage = new GameObject ("PausePage");
		GameObject temp_sButton = new GameObject ("ResumeButton");
		GameObject temp_sBackground = new GameObject ("PauseBackground");
		temp_sBackground.AddComponent<SpriteRenderer> ();
		PausePageHandler temp_sHandler = temp_sPage.AddComponent<PausePageHandler> ();
		temp_sHandler.AllElements = new GameObject[] { temp_sBackground, temp_sButton };
		temp_sHandler.EntryAnimationForButtons ();
		Assert.False (GlobalVariables.g_bIsGamePlayButtonTouchEnabled);
		Assert.Equal (0f, temp_sButton.transform.localScale.x);
		// 9 frames are 0.45 s and 11 frames are 0.55 s, so the test expects taps to come back at
		// some point between those two times.
		scene.Frames (9);
		Assert.False (GlobalVariables.g_bIsGamePlayButtonTouchEnabled);
		scene.Frames (2);
		Assert.True (GlobalVariables.g_bIsGamePlayButtonTouchEnabled);
		Assert.Equal (1f, temp_sBackground.GetComponent<SpriteRenderer> ().color.a);
		Assert.Equal (1f, temp_sButton.transform.localScale.x);
	}

	[Fact]
	public void ParkingIndicatorBobsAlongZWithoutEnd ()
	{
		ParkingIndicatorAnimationScript temp_sIndicator = new GameObject ("ParkingIndicator").AddComponent<ParkingIndicatorAnimationScript> ();
		temp_sIndicator.Speed = 0.5f;
		// Expected at z = 1 after 0.55 s, back at 0 after 1.05 s, and near 0.5 again after 1.8 s,
		// with 0.06 of slack.
		scene.Frames (11);
		Assert.Equal (1f, temp_sIndicator.transform.position.z);
		scene.Frames (10);
		Assert.Equal (0f, temp_sIndicator.transform.position.z);
		scene.Frames (15);
		Assert.Equal (0.5f, temp_sIndicator.transform.position.z, 0.06f);
	}

	[Fact]
	public void GameplaySoundsPlayTheirClips ()
	{
		scene.Frames (1);
		SoundManager.Instance.OnHitSound ();
		SoundManager.Instance.OnGearChangeSound ();
		SoundManager.Instance.OnLevelCompleteSound ();
		SoundManager.Instance.OnLevelFaildSound ();
		SoundManager.Instance.OnCountDownSound ();
		foreach (string clip in new[] { "Hitsound", "GearChnageSound", "LevelCompleteSound", "LevelFailedSound", "CountDownSound" })
			Assert.Equal (1, Count ("PlayOneShot " + clip + " "));
	}
}
