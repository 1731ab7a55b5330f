/*
 * Makes a button pop when pressed by growing it from 0.8 scale over 0.2 s.
 */
using UnityEngine;

public class ButtonTouchAnimation : MonoBehaviour
{
	public void OnButtonAnimation()
	{
		iTween.ScaleFrom(gameObject, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 0.2f, "easetype", iTween.EaseType.easeOutBack));
	}
}
