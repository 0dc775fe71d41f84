/*
 * Summons a magnet character that pulls up to maxCount candies into itself. start spawns the
 * prefab and lowers it 3 units, and candies are accepted only after that glide. addCandy sends
 * each new candy to the pull point with MotionToMagnet. destroyCandy counts arrivals and removes
 * everything once the quota is spent and every pulled candy is accounted for.
 */
using UnityEngine;

public class Martin : MonoBehaviour {

	public int maxCount;

	public GameObject radius;

	private GameObject _prefab, _martin;
	private GameObject[] _candies, _removeCandies;

	private Vector2 _endPoint;
	private int _destroyedCount, _toDestroyCount;
	private bool _ready;

	private void Awake() {
		_prefab = Resources.Load<GameObject>("Prefabs/Martin");
	}

	public void start() {
		_destroyedCount = _toDestroyCount = 0;

		_martin = Instantiate (_prefab);
		_martin.transform.parent = transform.parent;
		_martin.transform.position = new Vector2(transform.position.x + 6.4F, transform.position.y + 9.8F);

		// The prefab carries its own Martin component, and its radius reference replaces this
		// one's.
		radius = _martin.GetComponent<Martin> ().radius;
		// Taken before the descent, so the pull point ends 4 units above where the character
		// stops.
		_endPoint = new Vector2(_martin.transform.position.x, _martin.transform.position.y + 1);

		_ready = false;
		radius.SetActive (_ready);

		MotionTo _motionTo = _martin.AddComponent <MotionTo>();
		_motionTo.to = new Vector2(_martin.transform.position.x, _martin.transform.position.y - 3);
		_motionTo.speed = 4;
		_motionTo.onComplete = (object[] args) => {
			_ready = true;
			radius.SetActive(_ready);
		};
	}

	public void addCandy(GameObject candy) {
		if (maxCount <= 0 || !_ready) return;
		
		// Earlier motions are stripped even from a candy that is already being pulled.
		Destroy (candy.GetComponent<MotionBezier> ());
		Destroy (candy.GetComponent<MotionTo> ());

		MotionToMagnet _motionToMagnet = candy.GetComponent<MotionToMagnet>();
		if (_motionToMagnet == null) {
			Candy _candy = candy.GetComponent<Candy>();
			_candy.parentBlock.clearPosition (_candy);
			
			_motionToMagnet = candy.AddComponent<MotionToMagnet> ();
			_motionToMagnet.to = _endPoint;
			_motionToMagnet.speed = 20;
			_motionToMagnet.onComplete = destroyCandy;
			_motionToMagnet.start ();
			maxCount--;
			_toDestroyCount++;
		}
	}

	private void destroyCandy(params object[] args) {
		if (!_ready) return;

		_destroyedCount++;
		if (maxCount <= 0 && _destroyedCount == _toDestroyCount) {
			Destroy(_martin);
			Destroy(this);
		}
	}

	public void removeCandy(GameObject candy) {
		if (!_ready) return;
		
		MotionToMagnet _motionToMagnet = candy.GetComponent<MotionToMagnet>();
		if (_motionToMagnet != null) {
			Destroy(candy.GetComponent<MotionToMagnet>());
			// A candy that leaves mid-pull counts as delivered, so the teardown in destroyCandy
			// can still happen.
			destroyCandy(null);
		}
	}
}
