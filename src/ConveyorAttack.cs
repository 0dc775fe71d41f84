/*
 * Releases enemies one at a time on a timer. start adds a Timer for creationTime, and each time it
 * fires, generateResult spawns one enemy and starts the next round. When the array is empty, it
 * calls onComplete instead. Start must run first, since it reads the BlockCreator spawn point.
 */
using UnityEngine;

public class ConveyorAttack : MonoBehaviour {
    public delegate GameObject OnStart(int enemy, bool current = true);

    public delegate void OnComplete();

    public OnStart creator;

    public OnComplete onComplete;

    public int[] enemies;

    public float creationTime;

    private Timer creationTimer;
    private BaseAttack _baseAttack;

    private Animator _animator;

    private Vector2 _enemyCreatePosition;
    private float _enemyOffset;

    // Use this for initialization
    private void Start() {
        // Each enemy moves to a spot 1.5 further right than the last: x-6, x-4.5, x-3 and so on,
        // each 1 lower.
        _enemyOffset = -6;
        _baseAttack = GetComponent<BaseAttack>();
        _animator = GetComponent<Animator>();

        _enemyCreatePosition = transform.Find("BlockCreator").transform.position;
    }

    public void start() {
        // A new Timer component is added for every round.
        creationTimer = gameObject.AddComponent<Timer>();
        creationTimer.time = creationTime;
        creationTimer.onComplete += delegate {
            generateResult();
        };
        creationTimer.start();
    }

    private void generateResult() {
        createEnemy();
        if (enemies.Length > 0) {
            start();
        } else if (onComplete != null) {
            onComplete();
        }
    }

    private void createCandy() {
        _baseAttack.attack();
    }

    private void createEnemy() {
        int length = enemies.Length;
        if (length == 0) {
            return;
        }

        var randNum = Random.Range(0, length);
        // creator builds the enemy from the randomly picked value, with false as its second
        // argument.
        var enemy = creator.Invoke(enemies[randNum], false);
        enemy.transform.position = _enemyCreatePosition;
        // This removes by value, not by index.
        enemies = Converter.removeValueFromArray(enemies, enemies[randNum]);

        var motionTo = enemy.AddComponent<MotionTo>();
        motionTo.speed = 3;
        motionTo.to = new Vector2(enemy.transform.position.x + _enemyOffset, enemy.transform.position.y - 1);
        motionTo.onComplete += delegate {
            // Each enemy starts its own attack only after reaching its spot.
            enemy.GetComponent<BaseAttack>().startAttack();
        };

        _enemyOffset += 1.5f;
    }
}
