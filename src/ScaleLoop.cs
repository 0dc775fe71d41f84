/*
 * Pulses the object's scale between its starting size and targetScale at speed units per second;
 * onlyX or onlyY keeps the other axis at its start.
 */
using UnityEngine;

public class ScaleLoop : MonoBehaviour {

    public float targetScale;
    public float speed;
    public bool onlyX, onlyY;
    private Vector3 _scale, _startScale, _toScale;
    private bool _up;

    void Start() {
        _up = true;
        _startScale = new Vector3(transform.localScale.x, transform.localScale.y, 1);
        _scale = transform.localScale;
        // With onlyX, a start of (1, 1) and a target of 1.2, the goal is (1.2, 1, 1).
        _toScale = new Vector3(onlyY ? _startScale.x : targetScale, onlyX ? _startScale.y : targetScale, 1);
    }
	
	void Update () {
        _scale = Vector3.MoveTowards(_scale, _toScale, Time.deltaTime * speed);
        transform.localScale = _scale;
        if (_scale == _toScale) {
            _toScale  = _up ? _startScale : new Vector3(onlyY ? _startScale.x : targetScale, onlyX ? _startScale.y : targetScale, 1);
            _up = !_up;
        }
    }
}
