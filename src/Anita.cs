/*
 * Sends a character from startPos to a target object and, on arrival, reports a hit through
 * eatingEvent with its damage and a fixed score of 80. start spawns the sprite and drives it with
 * MotionTo. Completion calls startEating, which plays an effect one unit above the sprite and
 * removes both the sprite and this component.
 */
using UnityEngine;

public class Anita : MonoBehaviour {

	public delegate bool OnEating(GameObject target, int damage, int score);

	public event OnEating eatingEvent;
	public Vector3 startPos;
	public GameObject target;
	public float speed;
	public int damage;

	private GameObject _prefab;
	private GameObject _anita;

	private void OnDestroy() {
		Destroy(_anita);
	}

	public void start() {
		_prefab = Resources.Load<GameObject>("Prefabs/Anita");
		_anita = Instantiate(_prefab);
		_anita.transform.position = startPos;
		_anita.GetComponent<Animator>().Play(speed < 5 ? "Move" : "Run");
		
		MotionTo _motionTo = _anita.AddComponent<MotionTo>();
		_motionTo.to = target.transform.position;
		_motionTo.speed = speed;
		_motionTo.start();
		_motionTo.onComplete = motionComplete;
	}

	private void motionComplete(params object[] args) {
		startEating (target);
	}

	public bool startEating(GameObject target) {
		bool _result = eatingEvent (target, damage, 80);
		ExplorationManager.createExploration(Equipments.Anita, new Vector2(_anita.transform.position.x, _anita.transform.position.y + 1), null);
		Destroy (this);
		Destroy (_anita);
		return _result;
	}
}
