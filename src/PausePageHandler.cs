/*
 * Plays the pause page's entry tweens and blocks gameplay button touch through a global flag until
 * the first element's fade finishes.
 */
using UnityEngine;

public class PausePageHandler : MonoBehaviour 
{
	public GameObject[] AllElements;

	public void EntryAnimationForButtons()
	{
		int indexOfElement = 0;
		float fDelay = 0.0f;
		GlobalVariables.g_bIsGamePlayButtonTouchEnabled = false;
		foreach(GameObject temp_sG in AllElements)
		{
			if(temp_sG == null)
				continue;
			
			// Only element 0 reports completion, after its 0.5 s fade; later elements scale in
			// with delays of 0.1 s, 0.2 s and so on.
			if(indexOfElement == 0)	{
				iTween.FadeFrom(temp_sG, iTween.Hash("a", 0, "time", 0.5f, "easetype", iTween.EaseType.linear,"oncomplete", "EnableTouch", "oncompletetarget", gameObject));
			} else {
				iTween.ScaleFrom(temp_sG, iTween.Hash("x", 0, "y", 0, "time",  0.25f, "delay",fDelay, "easetype", iTween.EaseType.easeOutBack));
			}
			fDelay += 0.1f;
			indexOfElement ++;
		}
	}
	 	
	public void EnableTouch()
	{
		GlobalVariables.g_bIsGamePlayButtonTouchEnabled = true;
	}
}
