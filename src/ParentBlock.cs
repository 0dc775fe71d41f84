/*
 * Forwards 2D trigger hits to parent BaseBlock, other object first.
 */
using UnityEngine;

public class ParentBlock : MonoBehaviour {

	public BaseBlock parent;

	void OnTriggerEnter2D (Collider2D col) {
		parent.dispatchCollision(col.gameObject, gameObject);
	}
}
