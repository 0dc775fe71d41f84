/*
 * Forwards each 2D trigger entry to DelegateManager's collision event, self first.
 */
using UnityEngine;

public class CollisionTrigger : MonoBehaviour {
	
	void OnTriggerEnter2D (Collider2D col) {
		DelegateManager.dispatchCollisionEvent(gameObject, col.gameObject);
	}
}
