/*
 * Stops base.startAttack from being repeated: _onAttack blocks new calls until this Update's
 * countdown reaches zero, which clears the flag rather than attacking.
 */
using UnityEngine;

public class DestroyerAttack : BaseAttack {
    private bool _onAttack;

    // Update is called once per frame
    private void Update() {
        if (Time.timeScale == 0 || !attackStarted) {
            return;
        }

        if (_attackSpeed > 0) {
            _attackSpeed -= Time.deltaTime;

            if (_attackSpeed <= 0) {
                _onAttack = false;
            }
        }
    }

    public override void startAttack() {
        if (!_onAttack) {
            base.startAttack();
        }

        _onAttack = true;
    }

    public override void attack() {
        base.attack();
    }
}
