/*
 * Turns the Player's view by touch drag: degrees_per_pixel times the sensitivity set in the
 * settings, which it takes from the stored sen_value at start. The finger that holds the zoom
 * slider (do_not_move) does not turn it until now_move.
 */
using UnityEngine;

public class MouseLook : MonoBehaviour {

	public static float sensitivity = 1;
	public float degrees_per_pixel = 0.1f;
	int ignored_finger = -1;

	void Start () {
		sensitivity = PlayerPrefs.GetFloat ("sen_value");
	}

	void Update () {
		foreach (Touch touch in Input.touches) {
			if (touch.phase != TouchPhase.Moved || touch.fingerId == ignored_finger) {
				continue;
			}
			Vector3 angles = transform.localEulerAngles;
			float pitch = angles.x > 180 ? angles.x - 360 : angles.x;
			pitch = Mathf.Clamp (pitch - touch.deltaPosition.y * degrees_per_pixel * sensitivity, -60, 60);
			float yaw = angles.y + touch.deltaPosition.x * degrees_per_pixel * sensitivity;
			transform.localRotation = Quaternion.Euler (pitch, yaw, 0);
		}
	}

	public void do_not_move (int finger_id) {
		ignored_finger = finger_id;
	}

	public void now_move () {
		ignored_finger = -1;
	}
}
