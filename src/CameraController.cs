using UnityEngine;

/// <summary>
/// The view's half sizes in world units; the view is centred on x 0 and frames the four lanes
/// whole.
/// </summary>
public class CameraController : MonoBehaviour {

	public static CameraController instance;

	public float WIDTH_HALF { get; private set; }
	public float HEIGHT_HALF { get; private set; }

	void Awake() {
		instance = this;
		Camera cam = GetComponent<Camera> ();
		HEIGHT_HALF = cam.orthographicSize;
		WIDTH_HALF = HEIGHT_HALF * cam.aspect;
	}

	/// <summary>
	/// Every lane the rider can reach is already in view, so the camera stays where it is.
	/// </summary>
	public void FocusPlayer(Transform player) {
	}
}
