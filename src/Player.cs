using UnityEngine;

/// <summary>
/// The rider. While the game runs, a swipe up or down takes it to the jump point of the lane
/// above or below; a coin it runs into is taken, a train ends the run.
/// </summary>
public class Player : Body2dEntity {

	public static Player instance;

	Vector3 touchStart;

	protected override void Awake() {
		base.Awake ();
		instance = this;
	}

	public PlayerGear GetPlayerGear() {
		return GetComponent<PlayerGear> ();
	}

	void Update() {
		if (!GM.instance.isPlayerAlive ()) return;
		if (Input.GetMouseButtonDown (0)) touchStart = Input.mousePosition;
		// A release higher than the press is a swipe up, a lower one a swipe down.
		if (Input.GetMouseButtonUp (0) && Input.mousePosition.y != touchStart.y) {
			Jump (Input.mousePosition.y > touchStart.y);
		}
	}

	void Jump(bool isUp) {
		Level level = isUp ? LevelManager.instance.GetLevelUpper () : LevelManager.instance.GetLevelLower ();
		SetPosition (level.JumpPoint);
		AudioManager.instance.Jump (isUp);
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (!GM.instance.isPlayerAlive ()) return;
		if (other.GetComponent<Coin> () != null) {
			other.gameObject.SetActive (false);
			ScoreManager.instance.UpdateCoins ();
			SoomEvents.instance.AddCoins (1);
			AudioManager.instance.CoinPickUp ();
		} else if (other.GetComponent<Train> () != null || other.GetComponent<TrainBody> () != null) {
			AudioManager.instance.Crash ();
			GM.instance.GameOver ();
			MenuLinks.instance.EndGame ();
		}
	}

	/// <summary>
	/// Back on the lowest lane, levels[0]; GM resets the lanes after this.
	/// </summary>
	public void Reset() {
		SetPosition (LevelManager.instance.levels [0].JumpPoint);
	}
}
