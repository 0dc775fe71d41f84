/*
 * Summons a helper that glides in beside this object and then shoots at candies on a timer. start
 * spawns the angel, finds its BulletCreator child and adds a MotionTo whose completion sets
 * _ready. Update then counts down and calls shot, which aims at the first live candy, or at a
 * listed enemy from level 5 up.
 */
using UnityEngine;

public class Angel : MonoBehaviour {

	public GameObject[] enemies;

	private int _level, _damage;
	private float _delay, _defaultDelay = 20;
	private GameObject _angelPrefab, _angel;
	private GameObject _bulletPrefab;
	private Transform _bulletCreator;
	private Animator _animator;

	private float _time;
	private bool _ready;

	private void Awake() {
		_angelPrefab = Resources.Load<GameObject>("prefabs/Angel");
		_bulletPrefab = Resources.Load<GameObject>("prefabs/AngelBullet");
	}

	private void OnDestroy() {
		
	}

	public void start(int level) {
		_ready = false;
		_level = level;

		// Levels 7, 8 and 9 give 1, 2 and 3 damage; any other level, including those below 7,
		// gives 5.
		_damage = _level == 7 ? 1 : _level == 8 ? 2 : (_level == 9 ? 3 : 5);
		// Level 5 waits 20 - 15 = 5 seconds; level 6 would give 2 and is raised to the 3-second
		// floor.
		_delay = _defaultDelay - level * 3;
		if (_delay < 3) _delay = 3;

		_angel = Instantiate(_angelPrefab);
		_angel.transform.position = new Vector2(transform.position.x - 2, transform.position.y + 6.9F);
		_angel.transform.parent = gameObject.transform.parent;

		Transform[] _list = _angel.GetComponentsInChildren<Transform>();
		foreach (Transform _t in _list) {
			if (_t.name == "BulletCreator") {
				_bulletCreator = _t;
				break;
			}
		}
		
		_animator = _angel.GetComponent<Animator>();

		_time = _delay;
		
		MotionTo _motionTo = _angel.AddComponent<MotionTo>();
		_motionTo.to = new Vector2(_angel.transform.position.x + 4, _angel.transform.position.y);
		_motionTo.speed = 4;
		_motionTo.onComplete = (object[] args) => {
			_ready = true;
		};
	}

	private void Update() {
		if (Time.deltaTime == 0 || !_ready) return;

		_time -= Time.deltaTime;
		if (_time <= 0) {
			shot();
			// The timer restarts even when shot finds no target, so a miss costs a full delay.
			_time = _delay;
		} else if (_time < _delay - 1) {
			_bulletCreator.gameObject.SetActive(true);
		}
	}

	private void shot() {
		Vector3 _endPoint = GMath.VECTOR_3_NULL;
		foreach(GameObject _candy in BaseBlock.CANDIES) {
			if (_candy == null) continue;
			_endPoint = _candy.transform.position;
			break;
		}
		if (_endPoint == GMath.VECTOR_3_NULL) {
			if (_level < 5 || enemies == null || enemies.Length == 0) return;
			foreach(GameObject _enemy in enemies) {
				if (_enemy == null) continue;
				_endPoint = _enemy.transform.position;
				break;
			}
			if (_endPoint == GMath.VECTOR_3_NULL) return;
		}
		
		Vector3 _force = (_endPoint - _angel.transform.position) * 50;

		GameObject _bullet = Instantiate(_bulletPrefab, _bulletCreator.position, Quaternion.identity);
		_bulletCreator.gameObject.SetActive(false);

		Rigidbody2D _rigidbody = _bullet.GetComponent<Rigidbody2D>();
		_rigidbody.gravityScale = 0;
		_rigidbody.AddForce(_force);

		PlayerBullet _pb = _bullet.GetComponent<PlayerBullet>();
		_pb.damage = _damage;

		Destroy(_bullet, 10);
		_animator.Play("Attack");
	}
}
