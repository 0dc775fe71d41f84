/*
 * Slides the object 3 units left of its start and back again, endlessly, at _speed units per
 * second.
 */
using UnityEngine;

public class FactoryCream : MonoBehaviour {

    [SerializeField] private float _speed;
    private bool _left;
    private Vector3 _from, _to;

    void Start() {
        _left = true;
        _from = transform.localPosition;
        _to = new Vector3(_from.x - 3, _from.y);
    }

    void Update () {
        _from = Vector3.MoveTowards(_from, _to, Time.deltaTime * _speed);
        transform.localPosition = _from;
        // MoveTowards lands exactly on the target, so this equality check flips the direction.
        if (_from == _to) {
            _to = _left ? new Vector3(_from.x + 3, _from.y) : new Vector3(_from.x - 3, _from.y);
            _left = !_left;
        }
    }
}
