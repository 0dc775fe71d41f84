/*
 * Drops a given number of dynamite sticks from just above the screen, one every half second. Each
 * stick explodes through ExplorationManager when its BulletRemover finishes, and the component
 * removes itself after the last one.
 */
using UnityEngine;

public class DynamiteRain : MonoBehaviour {

	private GameObject _dynamitePrefab;
	private float _minX,_maxX, _posY, _speed;
	private int _count;

	public void start(int count) {
		_count = count;
		_dynamitePrefab = Resources.Load<GameObject>("prefabs/DynamiteRain");

		_posY = Camera.main.orthographicSize;
		// Half the view width less 4: at size 5 on 1920x1080 this is about 4.89, so sticks fall
		// between about -7.89 and 4.89.
		_maxX = _posY * Screen.width / Screen.height - 4;
		_minX = -(_maxX + 3);
		create ();
	}

	private void create() {
		// The count drops before the check, so start(1) and even start(0) spawn exactly one.
		_count--;

		float _x = Random.Range (_minX, _maxX);
		GameObject _obj = Instantiate (_dynamitePrefab, new Vector3 (_x, _posY + 1), Quaternion.identity);
		float _scale = Random.Range (0.8F, 1F);

		Transform _transform = _obj.GetComponent<Transform> ();
		_transform.parent = transform;
		_transform.localScale = new Vector3 (_scale, _scale);

		Rigidbody2D _body = _obj.GetComponent<Rigidbody2D>();
		_body.AddForce (new Vector2 (200, 0));
		_body.mass = 6 * _scale;

		BulletRemover _remover = _obj.GetComponent<BulletRemover> ();
		_remover.onComplete = delegate (GameObject gameObj) {
			ExplorationManager.createExploration(Equipments.DynamiteRain, gameObj.transform.position, null);
		};

		if (_count > 0) {
			Invoke ("create", 0.5F);
		} else {
			Destroy (this);
		}
	}
}
