/*
 * Drives the main menu page: each time the page is enabled it plays a staggered entry animation
 * over AllElements, and touch stays off until the last element's tween calls
 * enableTouchOnAnimationComplete. After that, presses on named 2D colliders play button
 * animations, and releases load a scene, switch pages or forward the click. MenuSceneManager shows
 * and hides this page and uses the camera methods here to swap which camera script on _cameraObj
 * is enabled. A PlayerPrefs flag cleared in Awake gives only the first entry after load a long
 * start delay.
 */
using UnityEngine;

public class MenuPageHandler : MonoBehaviour
{
	void Awake ()
	{
		// Clearing the flag here, before the first OnEnable, makes EntryAnimation treat the first
		// showing of this page after the scene loads as the delayed one.
		PlayerPrefs.SetInt("ISLoadingPage", 0);
	}

// Use this for initialization

	void Start ()
	{
		gameConfigs.mee.runActions(gameConfigs.MENU_page);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// This flag is false from each enable until the entry tweens finish, so presses during the
		// animation are ignored.
		if (!mb_EnableTouch)
			return;
	
		// A press only plays the squeeze animation; the action waits for release, which looks up
		// the collider under the pointer again.
		if (Input.GetMouseButtonDown(0)) {
			Vector3 touch = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			Collider2D touchedCollider = Physics2D.OverlapPoint (touch);
	
			if (!touchedCollider)
				return;
			if (touchedCollider.name == "PlayButton" || touchedCollider.name == "SettingsButton" || touchedCollider.name == "StoreButton" || touchedCollider.name == "MoreGamesButton") {
				if (touchedCollider.gameObject.GetComponent<ButtonTouchAnimation> ()) {
					touchedCollider.gameObject.GetComponent<ButtonTouchAnimation> ().OnButtonAnimation ();
				}
			}
		}
		if (Input.GetMouseButtonUp(0)) {
			Vector3 touch = Camera.main.ScreenToWorldPoint (Input.mousePosition);

			Collider2D touchedCollider = Physics2D.OverlapPoint (touch);
			if (!touchedCollider)
				return;
			if (touchedCollider.name == "PlayButton") {
				// Touch is shut off before leaving, and the target scene name is stored in a
				// global before LoadingScene loads.
				mb_EnableTouch=false;
				//###Sound=====
				SoundManager.Instance.OnButtonClickPlaySound ();

				GlobalVariables.g_sSelectedSceneName = "LevelSelectionScene";
				Application.LoadLevel ("LoadingScene");
			} else if (touchedCollider.name == "SettingsButton") {
				mb_EnableTouch=false;
				//###Sound+++++
				SoundManager.Instance.OnButtonClickPlaySound ();

				// EnablePage deactivates this page, so OnDisable also clears touch, and the entry
				// animation replays when the menu is shown again.
				MenuSceneManager.mInstance.EnablePage(eSELECTEDPAGE.Settings);
			} else if (touchedCollider.name == "StoreButton") {
				mb_EnableTouch=false;
				//###Sound+++++
				SoundManager.Instance.OnButtonClickPlaySound ();

				MenuSceneManager.mInstance.EnablePage(eSELECTEDPAGE.Store);
			} else if (touchedCollider.name == "MoreGamesButton") {		
				ClickEventHandler.Instance.clickEventForButtons(touchedCollider.name);
			}


		}
	}
	private void OnEnable()
	{
		EntryAnimation();
	}
	private void EntryAnimation()
	{
		mb_EnableTouch=false;
		float temp_fDelay = 0.0f;

		int index=0;
		// On the first entry after Awake the flag is 0, so delays start at 9.5 s and the flag
		// becomes 1; later entries, such as returning from Settings, start at 0. With five
		// elements, the first showing uses delays of 9.5, 9.7, 9.9, 10.1 and 10.3 s.
		if(PlayerPrefs.GetInt("ISLoadingPage")==0)
		{
			temp_fDelay = 9.5f;
			PlayerPrefs.SetInt("ISLoadingPage", 1);
		}
		// Each element's role depends on its position: element 0 fades in, element 1 grows from
		// zero scale, the last grows and re-enables touch, and the rest slide in from 4 units
		// left. Null slots advance neither index nor delay.
		foreach(GameObject temp_sG in AllElements)
		{
			if(!temp_sG)
				continue;
			if(index==0)
			{
				iTween.FadeFrom(temp_sG, iTween.Hash("a", 0.0f, "time", 0.5f, "delay", temp_fDelay, "easetype", iTween.EaseType.linear));
			}else if(index==1){
			iTween.ScaleFrom(temp_sG, iTween.Hash("y", 0f, "x", 0f, "time", 0.25f, "delay", temp_fDelay, "easetype", iTween.EaseType.easeOutBack));
			         
			}
			else if (index == AllElements.Length - 1) {
			iTween.ScaleFrom(temp_sG, iTween.Hash("y", 0f, "x", 0f, "time", 0.25f, "delay", temp_fDelay, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "enableTouchOnAnimationComplete", "oncompletetarget", gameObject));
				
			} else {
				iTween.MoveFrom(temp_sG, iTween.Hash("x", temp_sG.transform.position.x - 4, "time", 0.25f, "delay", temp_fDelay, "easetype", iTween.EaseType.easeOutBack));
			}
			index++;
			temp_fDelay += 0.2f;
		}
	}

	/// <summary>
	/// Stops the running entry tweens by destroying each element's iTween component, then snaps
	/// everything to its end state.
	/// </summary>
	public void removeAllITweenAndSetAnimation() {
		foreach(GameObject temp_sG in AllElements)
		{
			if(!temp_sG)
				continue;
			if(temp_sG.GetComponent<iTween>())
			{
				Destroy(temp_sG.GetComponent<iTween>());
			}
		}
		OnskipClickAnimation();
	}

	/// <summary>
	/// Mirrors EntryAnimation position for position with To tweens: full alpha, unit scale, and a
	/// 4-unit move right from each middle element's current spot. The last element again re-enables
	/// touch, and the camera then switches to touch control.
	/// </summary>
	private void OnskipClickAnimation()
	{
		float temp_fDelay = 0.0f;
		
		int index=0;
		foreach(GameObject temp_sG in AllElements)
		{
			if(!temp_sG)
				continue;
			if(index==0)
			{
				iTween.FadeTo(temp_sG, iTween.Hash("a", 1.0f, "time", 0.5f, "delay", temp_fDelay, "easetype", iTween.EaseType.linear));
			} else if(index==1){
				iTween.ScaleTo(temp_sG, iTween.Hash("y", 1f, "x", 1f, "time", 0.25f, "delay", temp_fDelay, "easetype", iTween.EaseType.easeOutBack));
				
			}
			else if (index == AllElements.Length - 1) {
				iTween.ScaleTo(temp_sG, iTween.Hash("y", 1f, "x", 1f, "time", 0.25f, "delay", temp_fDelay, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "enableTouchOnAnimationComplete", "oncompletetarget", gameObject));
				
			} else {
				iTween.MoveTo(temp_sG, iTween.Hash("x", temp_sG.transform.position.x + 4, "time", 0.25f, "delay", temp_fDelay, "easetype", iTween.EaseType.easeOutBack));
			}
			index++;
			temp_fDelay += 0.2f;
		}
		removeLookAtAndAddCameraMovement ();
	}

	/// <summary>
	/// Each component is toggled only if it exists on _cameraObj.
	/// </summary>
	public void removeLookAtAndAddCameraMovement()	{
		if(_cameraObj.GetComponent<MenuCameraMovementScript>()){
			_cameraObj.GetComponent<MenuCameraMovementScript>().enabled=false;
		}
		if(_cameraObj.GetComponent<CameraTouchMovementControlMenu>()){
			_cameraObj.GetComponent<CameraTouchMovementControlMenu>().enabled=true;
		}
	}
	public void disableCameraMovement()
	{
		if(_cameraObj.GetComponent<MenuCameraMovementScript>()){
			_cameraObj.GetComponent<MenuCameraMovementScript>().enabled=false;
		}
		if(_cameraObj.GetComponent<CameraTouchMovementControlMenu>()){
			_cameraObj.GetComponent<CameraTouchMovementControlMenu>().enabled=false;
		}
	}
	private void OnDisable()
	{
		mb_EnableTouch=false;
	}
	/// <summary>
	/// Also enables ButtonTouchAnimation on every array entry from index 2 on, so each of those
	/// entries must carry that component.
	/// </summary>
	public void enableTouchOnAnimationComplete()
	{
		mb_EnableTouch=true;
		int index = 0;
		foreach(GameObject temp_sG in AllElements)
		{
			if(index<2)
			{
				index++;
			}
			else
			{
				temp_sG.GetComponent<ButtonTouchAnimation>().enabled=true;
				index++;
			}
		}
	}

	public GameObject [] AllElements;
	private bool mb_EnableTouch;
	public GameObject _cameraObj;
}
