using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(SpriteRenderer))]
[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(AudioSource))]
public class Sfx {

	public AudioClip runSfx;
	public AudioClip hurtSfx;
}

/// <summary>
/// Serializable so these values are edited in the Inspector of the component that holds them.
/// </summary>
[System.Serializable]
public class MovementStats {

	public float moveSpeed;
	public float jumpForce;
}

/// <summary>
/// The base of the sprite objects: their renderer, place and size.
/// </summary>
public class Entity : MonoBehaviour {

	public SpriteRenderer spRenderer { get; private set; }

	public Vector2 position {
		get { return transform.position; }
	}

	/// <summary>
	/// Read from the renderer's bounds, so both sizes are 0 while it has no sprite.
	/// </summary>
	public float sprite_width {
		get { return spRenderer.bounds.size.x; }
	}

	public float sprite_height {
		get { return spRenderer.bounds.size.y; }
	}

	protected virtual void Awake() {
		spRenderer = GetComponent<SpriteRenderer> ();
	}

	public void SetPosition(Vector2 pos) {
		transform.position = pos;
	}

	public void SetPosition(float x, float y) {
		SetPosition (new Vector2 (x, y));
	}
}
