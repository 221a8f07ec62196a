using UnityEngine;

/// <summary>
/// An Entity moved by its Rigidbody2D.
/// </summary>
public class Body2dEntity : Entity {

	public Rigidbody2D body2d { get; private set; }

	public MovementStats movementStats = new MovementStats();

	protected override void Awake() {
		base.Awake ();
		body2d = GetComponent<Rigidbody2D> ();
	}
}
