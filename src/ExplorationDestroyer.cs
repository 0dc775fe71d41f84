/*
 * Destroys its own game object once the referenced particle system has finished.
 */
using UnityEngine;


public class ExplorationDestroyer
	: MonoBehaviour
{
	[SerializeField]
	private ParticleSystem particleSystem;


	private void Update()
	{
		if (!particleSystem.IsAlive())
		{
			Destroy(gameObject);
		}
	}
}
