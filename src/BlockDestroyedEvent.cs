/*
 * Reports the stored color to destroyEvent subscribers when the object is destroyed.
 */
using UnityEngine;

public class BlockDestroyedEvent : MonoBehaviour
{
	public delegate void Delegate( int color );

	public event Delegate destroyEvent;
	public int            color;

	private void OnDestroy()
	{
		if( destroyEvent != null )
			destroyEvent.Invoke( color );
    }
}
