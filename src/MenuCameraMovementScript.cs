using UnityEngine;

public class MenuCameraMovementScript : MonoBehaviour
{
	// The intro: the camera moves by itself while the menu page waits out its 9.5 s.
	void Start ()
	{
		iTween.MoveBy(gameObject, iTween.Hash("x", 10f, "time", 9.5f, "easetype", iTween.EaseType.linear, "oncomplete", "onIntroMovementComplete"));
	}

	// A tap during the intro skips it.
	void Update ()
	{
		if (Input.GetMouseButtonDown(0))
			MenuSceneManager.mInstance.mg_MenuPage.GetComponent<MenuPageHandler> ().removeAllITweenAndSetAnimation ();
	}

	private void onIntroMovementComplete()
	{
		MenuSceneManager.mInstance.mg_MenuPage.GetComponent<MenuPageHandler> ().removeLookAtAndAddCameraMovement ();
	}

	private void OnDisable()
	{
		if(gameObject.GetComponent<iTween>())
			Destroy(gameObject.GetComponent<iTween>());
	}
}
