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
