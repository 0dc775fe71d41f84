/*
 * After startAttack, this giant tilts its head a little each frame until the tilt limit is
 * reached, then fires one base attack and stops.
 */
using UnityEngine;

public class CakeGiantAttack : BaseAttack {
    [SerializeField]
    private Transform _head;

    [SerializeField]
    private Transform _mouth;

    [SerializeField]
    private float _speed;

    private Vector3 _mouthMovePos;
    private float _headTargetRotation;
    private bool _attackStarted;

    // Update is called once per frame
    private void Update() {
        if (Time.timeScale == 0 || !attackStarted) {
            return;
        }

        // rotation.z is a quaternion component, not degrees, so -0.07 is a tilt of about 8 degrees
        // (the sine of half the angle).
        if (_head.rotation.z > -0.07f) {
            _head.Rotate(0, 0, -Time.deltaTime * _speed);
        } else {
            attack();
            attackStarted = false;
        }
    }

    public override void startAttack() {
        _headTargetRotation = -7;
        _mouthMovePos = new Vector3(0.1329994f, -0.73f, 0);
        attackStarted = true;
    }
}
