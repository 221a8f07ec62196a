using UnityEngine;

/// <summary>
/// While the game runs, scrolls a level's two background sprites (child 0's children) left; one
/// that has passed a whole width goes back behind the other.
/// </summary>
public class ScrollBg : MonoBehaviour {

	public float speed = 2f;

	void Update() {
		if (!GM.instance.isPlayerAlive ()) return;
		Transform holder = transform.GetChild (0);
		for (int i = 0; i < holder.childCount; i++) {
			Transform bg = holder.GetChild (i);
			float width = bg.GetComponent<SpriteRenderer> ().bounds.size.x;
			Vector3 pos = bg.position;
			pos.x -= speed * Time.deltaTime;
			if (pos.x <= transform.position.x - width) pos.x += 2 * width;
			bg.position = pos;
		}
	}
}
