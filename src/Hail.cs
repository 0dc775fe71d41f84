/*
 * Drops a given number of random fruit hailstones from above the screen, one every half second.
 * Each stone explodes through ExplorationManager when its BulletRemover finishes. Spawn range and
 * physics match the dynamite rain, each stone is also kept in _hails, and the component removes
 * itself after the last one.
 */
using UnityEngine;

public class Hail : MonoBehaviour {

	private GameObject[] _fruits, _hails;
	private float _minX,_maxX, _posY, _speed;
	private int _count;
	
	/// <summary>
	/// count must be at least 1, because the stones fill _hails from the last slot down: count 3
	/// stores at 2, then 1, then 0.
	/// </summary>
	public void start(int count) {
		_count = count;
		_hails = new GameObject[_count];
		_fruits = new GameObject[]{
			Resources.Load<GameObject>("prefabs/HailApple"),
			Resources.Load<GameObject>("prefabs/HailOrange"),
			Resources.Load<GameObject>("prefabs/HailBerry"),
			Resources.Load<GameObject>("prefabs/HailStrawberry"),
			Resources.Load<GameObject>("prefabs/HailPear"),
			Resources.Load<GameObject>("prefabs/HailOrange2"),
			Resources.Load<GameObject>("prefabs/HailPear2")};
		
		_posY = Camera.main.orthographicSize;
		_maxX = _posY * Screen.width / Screen.height - 4;
		_minX = -(_maxX + 3);
		createHail ();
	}

	private void OnDestroy() {

	}

	/// <summary>
	/// Frees loaded assets that are no longer referenced, such as fruit prefabs nothing uses any
	/// more.
	/// </summary>
	public void clear() {
		Resources.UnloadUnusedAssets();
	}
	
	private void createHail() {
		float _x = Random.Range (_minX, _maxX);
		int i = Random.Range(0, _fruits.Length);
		GameObject _obj = Instantiate (_fruits[i], new Vector3 (_x, _posY + 1), Quaternion.identity);
		_hails [--_count] = _obj;
		float _scale = Random.Range (0.6F, 1.1F);

		Transform _transform = _obj.GetComponent<Transform> ();
		_transform.parent = transform;
		_transform.localScale = new Vector3 (_scale, _scale);

		Rigidbody2D _body = _obj.GetComponent<Rigidbody2D>();
		_body.AddForce (new Vector2 (200, 0));
		_body.mass = 6 * _scale;

		BulletRemover _remover = _obj.GetComponent<BulletRemover> ();
		_remover.onComplete = delegate (GameObject gameObj) {
			ExplorationManager.createExploration(Equipments.Hail, gameObj.transform.position, null);
		};

		if (_count > 0) {
			Invoke ("createHail", 0.5F);
		} else {
			Destroy (this);
		}
	}
}
