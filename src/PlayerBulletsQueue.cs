/*
 * Keeps a current and next bullet, each a random 0 or 1 since Random.Range excludes its integer
 * upper bound; Awake seeds next and shifts it into current so both are filled.
 */
using UnityEngine;
public class PlayerBulletsQueue : MonoBehaviour {
	private int _currentBullet;
	private int _nextBullet;

	public Texture2D texture;
	public Texture2D textureBackground;

	void Awake()
	{
		_nextBullet = Random.Range (0, 2);
		generateRandomBullet ();
	}
	void generateRandomBullet ()
	{
		_currentBullet = _nextBullet;
		_nextBullet = Random.Range (0, 2);
	}
	public int getCurrentBullet ()
	{
		return _currentBullet;
	}
	public int getNextBullet ()
	{
		return _nextBullet;
	}
}
