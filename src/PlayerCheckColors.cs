/*
 * Passes each object entering its trigger to onTriggerEvent, which needs a subscriber before the
 * first contact.
 */
using UnityEngine;

public class PlayerCheckColors : MonoBehaviour {
	public delegate void OnCandyTrigger(GameObject candy);
	public event OnCandyTrigger onTriggerEvent;

	void OnTriggerEnter2D (Collider2D col)
	{
		onTriggerEvent (col.gameObject);
	}
}
