/*
 * Scatters randomly chosen sprites over a shuffled subset of preset local positions, as child
 * objects of this one. generateObjects picks how many objects to place, then repeatedly asks
 * getRandomPosition for a position index that is not yet taken. The two methods share
 * usedPositions and count, which generateObjects resets on every call. positions and sortingOrders
 * are parallel arrays read at the same index, so each position carries its own sorting order.
 */
using UnityEngine;

public class Background : MonoBehaviour
{
	[SerializeField]
	protected int                         minCount;
	[SerializeField]
	protected int                         maxCount;
	[SerializeField]
	protected string                      sortingLayerName;
	[SerializeField]
	private	float                         moveSpeed;
	[SerializeField]
	protected Sprite[]                    objects;
	[SerializeField]
	protected Vector2[]                   positions;
	[SerializeField]
	protected int[]                       sortingOrders;
	/// <summary>
	/// Filled with -1 so that position index 0 is not mistaken for an already used slot.
	/// </summary>
	protected int[]                       usedPositions;
	protected int                         count;	


	virtual
	public void generateObjects()
	{
		// Unity's integer Random.Range excludes the maximum, so minCount 2 and maxCount 5 give 2,
		// 3 or 4 objects.
		int objectsCount = Random.Range( minCount, maxCount );
		count = 0;
		
		usedPositions = new int[objectsCount];
		for( int i = 0; i < objectsCount; ++i ) usedPositions[i] = -1;
		
		// usedPositions is allocated before this early return, so getRandomPosition still finds a
		// free array of the right size.
		if( objects == null || objects.Length == 0 ) return;

		for( int i = 0; i < objectsCount; ++i )
		{
			int randomPosition = getRandomPosition();
			if( randomPosition == -1 ) break;

			GameObject gO = new GameObject();
			gO.transform.parent = gameObject.transform;
			gO.transform.localPosition = positions[randomPosition];
			// Mirrors the object horizontally about half the time.
			gO.transform.localScale = new Vector3( Random.Range( 0F, 1F ) > 0.5F ? -1 : 1, 1 );

			SpriteRenderer sR = gO.AddComponent<SpriteRenderer>();
			sR.sprite = objects[Random.Range( 0, objects.Length )];
			sR.sortingOrder = sortingOrders[randomPosition];

			if( sortingLayerName != null && sortingLayerName != string.Empty )
			{
				sR.sortingLayerName = sortingLayerName;
			}
		}
	}

	private int getRandomPosition()
	{
		while( true )
		{
			// Stops once every position is taken; -1 ends the caller's loop early.
			if( count == positions.Length ) return -1;

			// Retries by random draw: with 3 positions and index 1 taken, a draw of 1 loops again.
			int randomPosition = Random.Range( 0, positions.Length );
			bool isUsed = false;
			foreach( int used in usedPositions )
			{
				if( used == randomPosition )
				{
					isUsed = true;
					break;
				}
			}

			if( isUsed ) continue;

			usedPositions[count++] = randomPosition;

			return randomPosition;
		}
	}
}
