/*
 * Keeps a static handle to itself and switches between the menu, settings and store page objects,
 * pausing camera movement on every page except the menu.
 */
using UnityEngine;

public class MenuSceneManager : MonoBehaviour
{
	
	// Use this for initialization
	void Awake()
	{
		mInstance = this;
	}
	void Start ()
	{
		mg_MenuPage.SetActive (true);
		mg_SettingsPage.SetActive (false);
		mg_StorePage.SetActive (false);
	}
	
	public void EnablePage(eSELECTEDPAGE selectedPage)
	{
		// Every page is turned off before one is turned back on, so the chosen page's OnEnable
		// fires and replays its entry animation; only Menu gives back camera touch control.
		mSelectedPAGE=selectedPage;
		disableCameraMovement();
		mg_SettingsPage.SetActive(false);
		mg_MenuPage.SetActive(false);
		mg_StorePage.SetActive(false);
		switch (mSelectedPAGE) {
		case eSELECTEDPAGE.Menu:
			mg_MenuPage.SetActive(true);
			enableCameraMovement();
			break;
		case eSELECTEDPAGE.Settings:
			mg_SettingsPage.SetActive(true);
			break;
		case eSELECTEDPAGE.Store:
			mg_StorePage.SetActive(true);
			break;
		}
	}

	private void disableCameraMovement()
	{
		mg_MenuPage.GetComponent<MenuPageHandler> ().disableCameraMovement ();
	}

	private void enableCameraMovement()
	{
		mg_MenuPage.GetComponent<MenuPageHandler> ().removeLookAtAndAddCameraMovement ();
	}

	public GameObject mg_MenuPage;
	public GameObject mg_SettingsPage;
	public GameObject mg_StorePage;
		
	public static MenuSceneManager mInstance;
	public eSELECTEDPAGE mSelectedPAGE;
}
