using UnityEngine;

public class ParkingIndicatorAnimationScript : MonoBehaviour {
	public float Speed=1.0f;
	// Use this for initialization
	void Start () {
		AnimationForParkingIndicator ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	private void AnimationForParkingIndicator()
	{
		// Bobs 1 unit along z and back, forever. Speed is the duration of one leg in seconds, so
		// larger values move slower.
		iTween.MoveBy (gameObject, iTween.Hash ("z", 1f, "time", Speed, "looptype", iTween.LoopType.pingPong, "easetype",iTween.EaseType.linear));
		}
}
