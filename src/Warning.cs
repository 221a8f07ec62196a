using UnityEngine;

/// <summary>
/// The sign that announces a train on its lane.
/// </summary>
public class Warning : MonoBehaviour {

	SpriteRenderer sign;
	float timeLeft;

	void Awake() {
		sign = GetComponent<SpriteRenderer> ();
		sign.enabled = false;
	}

	/// <summary>
	/// Shows the sign and hides it when the seconds are up.
	/// </summary>
	public void Activate(float seconds) {
		sign.enabled = true;
		timeLeft = seconds;
	}

	void Update() {
		if (sign.enabled) {
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0) sign.enabled = false;
		}
	}
}
