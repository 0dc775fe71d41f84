/*
 * Once setTargetPlayer is called, removes the object's BaseAttack, plays AttackEat and then, every
 * second, takes damage from the player's life and raises onEat.
 */
using UnityEngine;

public class Eater : MonoBehaviour {
    public float speed;

    public float damage;

    public delegate void OnEat(float value = 0);

    public event OnEat onEat;

    private Player _player;
    private float _speedDefault;
    private bool _targeted;

    public void setTargetPlayer(Player player) {
        Destroy(gameObject.GetComponent<BaseAttack>());
        speed = 1;
        damage = 1;

        _player = player;
        _targeted = true;
        _speedDefault = speed;
        gameObject.GetComponent<Animator>().Play("AttackEat");
    }

    private void Update() {
        // deltaTime is zero while the game is paused.
        if (Time.deltaTime == 0 || !_targeted) {
            return;
        }

        // speed serves as the countdown, and _speedDefault holds the one-second period it resets
        // to.
        speed -= Time.deltaTime;
        if (speed <= 0) {
            _player.life -= damage;
            speed = _speedDefault;

            if (onEat != null) {
                onEat(0);
            }
        }
    }
}
