/*
 * Runs the settings page. Each enable replays a staggered entry animation and blocks touch until
 * it ends. After that, presses on named colliders play button animations, and releases return
 * home, forward more-games and promo clicks, or toggle the saved sound setting, which
 * SoundButtonManager then shows and applies.
 */
using UnityEngine;

public class SettingsPageHandler : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	private void OnEnable()
	{
		EntryAnimation();
	}
	// Update is called once per frame
	void Update ()
	{
		if (!mb_EnableTouch)
			return;

		if (Input.GetMouseButtonDown(0))
		{
			Vector3 touch=Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Collider2D touchedCollider= Physics2D.OverlapPoint(touch);
			if(!touchedCollider)
				return;
				// A press only animates; PromoCodeButton gets no press animation but still acts on
				// release.
				if(touchedCollider.name=="HomeButton"|| touchedCollider.name=="MoreGamesButton" || touchedCollider.name=="SoundHandler")
					if(touchedCollider.gameObject.GetComponent<ButtonTouchAnimation>())
				{
					touchedCollider.gameObject.GetComponent<ButtonTouchAnimation>().OnButtonAnimation();
				}
		}
		if (Input.GetMouseButtonUp(0))
		{
			Vector3 touch=Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Collider2D touchedCollider= Physics2D.OverlapPoint(touch);
			if(!touchedCollider)
				return;
			if(touchedCollider.name=="HomeButton")
			{//################Sound+++++
				SoundManager.Instance.OnButtonClickPlaySound ();

				mb_EnableTouch=false;
				// Switching to the menu deactivates this page, so OnDisable also clears touch.
				MenuSceneManager.mInstance.EnablePage(eSELECTEDPAGE.Menu);
			}
			else if(touchedCollider.name=="MoreGamesButton" || touchedCollider.name=="PromoCodeButton") {
				ClickEventHandler.Instance.clickEventForButtons(touchedCollider.name);
			}
			else if(touchedCollider.name=="SoundHandler")
			{
				//################Sound+++++
				SoundManager.Instance.OnButtonClickPlaySound ();

				// Flips the saved value between 1 and 0, leaving any other value unchanged;
				// changeButton then reads it to pick the sprite and set the volume.
				if(PlayerPrefs.GetInt(GlobalVariables.g_sSoundCheck)==1)
				{
					PlayerPrefs.SetInt(GlobalVariables.g_sSoundCheck,0);
				}
				else if(PlayerPrefs.GetInt(GlobalVariables.g_sSoundCheck)==0)
				{
					PlayerPrefs.SetInt(GlobalVariables.g_sSoundCheck,1);
				}
				SoundButtonManager.Instance.changeButton();
			}
		}
	}
	private void EntryAnimation()
	{
		mb_EnableTouch=false;
		float temp_fDelay = 0.0f;
		
		int index=0;
		foreach(GameObject temp_sG in AllElements)
		{
			if(!temp_sG)
				continue;
			// Element 0 drops in from 2 units above, the last scales in and re-enables touch, and
			// the rest scale from zero, each 0.15 s after the previous one. With four elements,
			// touch returns about 0.7 s after enable (a last delay of 0.45 s plus 0.25 s).
			if(index==0)
			{
				iTween.MoveFrom(temp_sG, iTween.Hash("y", temp_sG.transform.position.y + 2.0f, "time", 0.25f, "delay", temp_fDelay, "easetype", iTween.EaseType.easeOutBack));
			}
			else if (index == AllElements.Length - 1) {
				iTween.ScaleFrom(temp_sG, iTween.Hash("y", 0, "x", 0f, "time", 0.25f, "delay", temp_fDelay, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "enableTouchOnAnimationComplete", "oncompletetarget", gameObject));
				
			} else {
				iTween.ScaleFrom(temp_sG, iTween.Hash("y", 0f, "x", 0f, "time", 0.25f, "delay", temp_fDelay, "easetype", iTween.EaseType.easeOutBack));
			}
			index++;
			temp_fDelay += 0.15f;
		}
	}
	private void OnDisable()
	{
		mb_EnableTouch=false;
	}
	private bool mb_EnableTouch;
	public void enableTouchOnAnimationComplete()
	{
		mb_EnableTouch=true;
	}

	public GameObject [] AllElements;
}
