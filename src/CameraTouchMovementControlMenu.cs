using UnityEngine;

public class CameraTouchMovementControlMenu : MonoBehaviour
{
	// While the player drags, the camera moves sideways by the drag.
	void Update ()
	{
		if (Input.GetMouseButtonDown(0))
			mv_LastTouch = Input.mousePosition;
		if (Input.GetMouseButton(0)) {
			transform.position = new Vector3(transform.position.x - (Input.mousePosition.x - mv_LastTouch.x), transform.position.y, transform.position.z);
			mv_LastTouch = Input.mousePosition;
		}
	}

	private Vector3 mv_LastTouch;
}
