using UnityEngine;

public class Coin : Body2dEntity {

	// Use this for initialization
	void Start () {
	
	}
	
	public void Init () {

		spRenderer.sprite = ResourcesManager.instance.GetSprite ("coin");

		movementStats.moveSpeed = 6;
		// Set once here; at 6 the coin drifts left 6 units per second.
		body2d.velocity = Vector2.left * movementStats.moveSpeed;
	}

	void Update() {
		Recycle ();
	}

	void Recycle() {
		// recycle when the coin travels off the screen
		if (transform.position.x < -CameraController.instance.WIDTH_HALF - sprite_width) {
			// Deactivated rather than destroyed so Init can reuse it.
			gameObject.SetActive (false);
		}
	}
}
