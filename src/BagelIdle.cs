/*
 * Makes the object slowly breathe by moving its vertical scale between 0.96 and 1 at 0.05 units
 * per second, turning around at each end.
 */
using UnityEngine;

public class BagelIdle : MonoBehaviour {
    private Vector3 _toScale;
    private bool _down;

    private void Start() {
        _toScale = new Vector3(1, 0.96f, 1);

        _down = true;
    }

    // Update is called once per frame
    private void Update() {
        transform.localScale = Vector3.MoveTowards(transform.localScale, _toScale, Time.deltaTime * 0.05f);

        if (transform.localScale == _toScale) {
            _toScale = new Vector3(1, _down ? 0.96f : 1, 1);
            _down = !_down;
        }
    }
}
