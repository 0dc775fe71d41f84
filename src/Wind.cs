/*
 * Blows away a random set of candies. start picks distinct board indices and starts a vibration on
 * each live candy. 0.15 seconds later, pack moves those candies under this object, clears them
 * from their blocks, reports the count through windEvent and removes the component.
 */
using UnityEngine;
using System.Linq;

public class Wind : MonoBehaviour {

	public delegate void OnWind(int count);

	public event OnWind windEvent;

	private int[] removePositions;
	private GameObject[] removeCandies;

	public void start(int randomCount) {
		removePositions = new int[randomCount];
		for (int i = 0; i < removePositions.Length; i++) {
			// Filling with -1 keeps index 0 drawable, since a default 0 would already look taken.
			removePositions[i] = -1;
		}
		int _j = 0;
		
		while (randomCount > 0) {
			randomCount--;
			int _r = Random.Range(0, BaseBlock.CANDY_COUNT);
			// Duplicate draws are dropped, not redrawn: randomCount 3 drawing 4, 4, 9 leaves [4,
			// 9, -1].
			if (!removePositions.Contains(_r)) {
				removePositions[_j++] = _r;
			}
		}

		removePositions = Converter.removeValueFromArray (removePositions, -1);
		
		removeCandies = new GameObject[removePositions.Length];
		_j = 0;
		foreach(int _i in removePositions) {
			GameObject _candy = BaseBlock.CANDIES[_i];
			if (_candy == null) continue;

			_candy.AddComponent<VibrationWind>();
			removeCandies[_j++] = _candy;
		}
		
		Invoke("pack", 0.15F);
	}

	private void pack() {
		int _count = 0;
		foreach(GameObject _candy in removeCandies) {
			if (_candy == null) continue;
			_count++;

			_candy.transform.parent = gameObject.transform;
			Candy _c = _candy.GetComponent <Candy>();
			_c.parentBlock.clearPosition(_c);
			Destroy(_candy.GetComponent <MotionCompact>());
		}

		if (windEvent != null) windEvent(_count);

		removePositions = null;
		Destroy(this);
	}
}
