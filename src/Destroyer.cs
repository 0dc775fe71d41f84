/*
 * Raises destroyEvent when its object is destroyed; destroyGameObject destroys that whole object
 * on request.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour
{
	public delegate void Delegate();
	
	public event Delegate destroyEvent;

	private void OnDestroy()
	{
		if( destroyEvent != null )
			destroyEvent();
    }

	public void destroyGameObject()
	{
		Destroy( gameObject );
	}
}
