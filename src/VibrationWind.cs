/*
 * Spins its object clockwise at 40 degrees per second and drifts it right with a growing push,
 * destroying it past x 15.
 */
using UnityEngine;

public class VibrationWind : MonoBehaviour {
	private Transform _transform;

	private float _speed;
	private float _angle;

	private float _forceX;
	private float _forceY;

	private float _accelerationX;
	private float _accelerationY;
	void Start () {
		_transform = GetComponent<Transform>();

		_speed = -40;
		_angle = 0;

		_forceX = 0.1f;
		_forceY = 0.02f;

		_accelerationX = 0.005f;
		_accelerationY = -0.0001f;
	}
	
	void Update () {
		_angle += Time.deltaTime*_speed;

		Quaternion _quat = Quaternion.Euler(0, 0, _angle);
		_transform.rotation =_quat;

		Vector3 _position = _transform.position;

		// Increments are per frame, not scaled by deltaTime: after 10 frames the x push is 0.15
		// and the y push has fallen from 0.02 to 0.019.
		_forceX += _accelerationX;
		_forceY += _accelerationY;

		_position.x += _forceX;
		_position.y += _forceY;

		_transform.position = _position;

		if(_position.x > 15)
			Destroy(gameObject);
	}
}
