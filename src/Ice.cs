/*
 * Freezes all candies for a set time. A snowman drops from the top left to the centre, and on
 * arrival exploration pauses every live candy, reports how many through iceEvent, shows a
 * double-size effect and removes the snowman. After the same time, resume restarts the candies and
 * the component removes itself.
 */
using UnityEngine;

public class Ice : MonoBehaviour {

	public delegate void OnIce(int count);

	public event OnIce iceEvent;

	private int[] removePositions;
	
	private GameObject _snowMan, _snowManPrefab, _explorationPrefab;

	private float _time;

	private void Awake() {
		_snowManPrefab = Resources.Load<GameObject>("prefabs/SnowMan");
	}

	public void start(float time) {
		_time = time;

		_snowMan = Instantiate(_snowManPrefab);
		_snowMan.transform.position = new Vector2(-9F, 7);
		_snowMan.transform.parent = gameObject.transform.parent;

		MotionTo _motionTo = _snowMan.AddComponent<MotionTo>();
		// Moves from (-9, 7) down to (0, -2).
		_motionTo.to = new Vector2 (0, _snowMan.transform.position.y - 9);
		_motionTo.speed = 15;
		_motionTo.onComplete = exploration;
	}

	public void exploration(params object[] args) {
		pause ();
		GameObject _exploration = ExplorationManager.createExploration(Equipments.Ice, _snowMan.transform.position, null);
		_exploration.transform.localScale = new Vector3(2, 2, 1);
		Destroy (_snowMan);
	}

	private void pause() {
		int _count = 0;
		foreach(GameObject _candy in BaseBlock.CANDIES) {
			if (_candy == null) continue;
			_count++;
			_candy.GetComponent<Candy>().pause(_time);
		}

		if (iceEvent != null) iceEvent(_count);

		// resume is scheduled by name for the same duration given to each candy.
		Invoke("resume", _time);
	}

	private void resume() {
		foreach(GameObject _candy in BaseBlock.CANDIES) {
			if (_candy == null) continue;
			_candy.GetComponent<Candy>().resume();
		}

		Destroy(this);
	}
}
