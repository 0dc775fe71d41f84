/*
 * Lets the player aim one lightning strike. After start, a press shows a target marker that
 * follows the pointer. The release grows a flash at that point from 0.2 to full scale, then spawns
 * the strike object, and all three objects are removed 0.2 seconds later. Mouse and touch both
 * feed the same mouseDown, mouseDrag and onMouseUp steps.
 */
using UnityEngine;

public class Lightning : MonoBehaviour {
	
	private GameObject _lightningTargetPrefab, _lightningAnimPrefab, _lightningPrefab;
	private GameObject _target, _lightning, _lightningAnim;

	private bool _mouseDown, _started;
	private int _clickCount;
	private Vector3 _targetPosition;

	private bool _ended;
	private Vector3 _endPoint;

	private void Awake() {
		_lightningTargetPrefab = Resources.Load<GameObject>("prefabs/Target");
		_lightningAnimPrefab = Resources.Load<GameObject>("prefabs/Lightning");
		_lightningPrefab = Resources.Load<GameObject>("prefabs/LightningObj");
	}

	private void Update () {
		if (Time.timeScale == 0 || !_started) return;

		if (Input.GetMouseButtonDown(0)) {
			mouseDown();
		}

		if (Input.GetMouseButtonUp(0)) {
			onMouseUp();
		}

		mouseDrag ();

		foreach(Touch _touch in Input.touches) {
			if (_touch.phase == TouchPhase.Began) {
				mouseDown();
			}

			if (_touch.phase == TouchPhase.Moved) {
				mouseDrag();
			}

			// A release already handled through the mouse check above is not handled twice in the
			// same frame.
			if (_touch.phase == TouchPhase.Ended && !Input.GetMouseButtonUp(0)) {
				onMouseUp();
			}
		}
	}

	private void OnDestroy() {
		destroy ();
	}

	private void destroy() {
		Destroy (_target);
		Destroy (_lightning);
		Destroy (_lightningAnim);
	}

	public void start(float damage) {
		_started = true;
		_clickCount = 0;
	}

	private void mouseDown() {
		// A press counts only while this object is on layer 9; _mouseDown ignores further presses
		// until release.
		if (Time.timeScale == 0 || gameObject.layer != 9 || _mouseDown) return;
		
		_clickCount++;
		_mouseDown = true;
		showTarget ();
	}

	private void mouseDrag() {
		if (!_mouseDown) return;

		Vector2 _p = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		_target.transform.position = new Vector2(_p.x, _p.y);
	}

	private void onMouseUp() {
		_mouseDown = false;
		// Clearing _started ends input handling, so each start allows one strike.
		_started = false;

		hideTarget ();

		_endPoint = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		_lightningAnim = Instantiate(_lightningAnimPrefab, new Vector3 (_endPoint.x, _endPoint.y, 0), Quaternion.identity);
		
		_lightningAnim.transform.localScale = new Vector3(0.2F, 0.2F, 1);
		Scaling _scaling = _lightningAnim.AddComponent<Scaling> ();
		_scaling.toScale = 1;
		_scaling.speed = 10;
		_scaling.onComplete = lightin;
		_scaling.start ();
	}

	private void lightin(params object[] args) {
		print ("lightin");
		_lightning = Instantiate (_lightningPrefab, new Vector2(_endPoint.x, _endPoint.y), Quaternion.identity);
		// destroy runs by name; OnDestroy calls it too, so the objects also go if the component is
		// removed first.
		Invoke ("destroy", 0.2F);
	}

	private void showTarget() {
		Vector2 _p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if (_target == null) {
			_target = Instantiate(_lightningTargetPrefab, new Vector2(_p.x, _p.y), Quaternion.identity);
		} else {
			_target.transform.position = _p;
		}

		_target.SetActive(true);
	}

	private void hideTarget() {
		if (_target != null) _target.SetActive (false);
	}
}
