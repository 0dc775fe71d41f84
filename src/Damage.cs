/*
 * Attaches a public float damage amount to a GameObject.
 */
using UnityEngine;

public class Damage : MonoBehaviour {
	
	public float damage;

}
