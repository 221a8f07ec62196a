using UnityEngine;
/// <summary>
/// Level is the backgrounds for Mind&Swipe.
/// There are several levels that go from top to bottom.
/// </summary>
public class Level: Entity
{
	Vector2 _jumpPoint;					// The point in which the player jumps.
	Vector2 _spawnPoint;				// The point in which the trains must spawn.

	BoxCollider2D _boxCollider2d;

	public Vector2 JumpPoint
	{
		get{ return _jumpPoint; }
	}
	public Vector2 SpawnPoint
	{
		get{return _spawnPoint; }
	}
	public BoxCollider2D Collider2d
	{
		get{return _boxCollider2d; }
	}

	private ScrollBg scrollBg;
	public Train lastTrain;

    public Warning warnSign;
	
	protected override void Awake()
	{
		base.Awake();
		_boxCollider2d = GetComponent<BoxCollider2D>();
		// Child order is fixed: child 1 must hold the Warning, and child 0 must have two children
		// with SpriteRenderers.
		warnSign = transform.GetChild(1).GetComponent<Warning> ();
		scrollBg = GetComponent<ScrollBg> ();
	}

	public void Init()
	{
		// The y of both points is the level's bottom edge plus the collider height. With
		// position.y 0, sprite_height 4 and collider height 1, y is -1. Call only after
		// SetPosition.
		_jumpPoint = new Vector2(position.x-sprite_width/4, position.y - sprite_height/2 + Collider2d.size.y);
		_spawnPoint = new Vector2(position.x + sprite_width, position.y - sprite_height/2 + Collider2d.size.y);
	}
	
	public void SetSprite(Sprite sp)
	{
		// Both renderers get the same sprite so the pair always matches.
		transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite = sp;
		transform.GetChild(0).GetChild(1).GetComponent<SpriteRenderer>().sprite = sp;
	}

	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawSphere(_jumpPoint,0.1f);
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(_spawnPoint,0.1f);
	}
}
