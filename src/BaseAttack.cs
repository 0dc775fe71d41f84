/*
 * Runs a timed attack loop. While attackStarted is set, Update counts _attackSpeed down by frame
 * time and calls startAttack when it reaches zero. startAttack plays the Attack animation and
 * calls attack either at once or after _attackDelay. attack uses up one of _blockCount, restarts
 * the countdown and has _blockGenerator spawn a Block1. That block stays in _blocks until its
 * onComplete removes it. setBlockgenerator must come before setTarget and attack. Nothing counts
 * down until attack or enableAttack sets attackStarted.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseAttack : MonoBehaviour {
    protected Vector3 _target;

    protected float _attackSpeed;
    protected float _attackSpeedDefault;

    protected int _blockCount;
    protected BlockGenerator _blockGenerator;
    protected float _damage = 1;
    protected List<BaseBlock> _blocks;
    protected Transform _blockCreatorPosition;

    protected float _attackDelay;

    protected bool attackStarted;

    protected Animator _animator;

    // Use this for initialization
    protected void Awake() {
        attackStarted = false;
        _blocks = new List<BaseBlock>();
        // Awake needs a child named BlockCreator; its local position is the spawn offset used by
        // attack.
        _blockCreatorPosition = transform.Find("BlockCreator").transform;

        _animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    protected void Update() {
        if (Time.timeScale == 0 || !attackStarted) {
            return;
        }

        if (_attackSpeed > 0) {
            _attackSpeed -= Time.deltaTime;

            if (_attackSpeed <= 0) {
                startAttack();
            }
        }
    }

    private void OnDestroy() {
        foreach (var block in _blocks) {
            Destroy( block );
        }
    }

    public void setBlockgenerator(BlockGenerator blockGenerator) {
        _blockGenerator = blockGenerator;
    }

    public void setAttackDelay(float attackDelay = 0) {
        _attackDelay = attackDelay;
    }

    public virtual void setDamage(float damage) {
        _damage = damage;
    }

    public void setTarget(Vector2 target) {
        _target = target;
        _blockGenerator.setTarget(target);
    }

    public void setAttackSpeed(float attackSpeed) {
        _attackSpeed = attackSpeed;
        _attackSpeedDefault = attackSpeed;
    }

    public int getBlockCount() {
        return _blockCount;
    }

    public void setBlockCount(int blockCount) {
        _blockCount = blockCount;
    }

    public void clearBlocks() {
        OnDestroy();
    }

    public void pause(float time) {
        attackStarted = false;
        // Invoke finds enableAttack by its name after time seconds, so renaming that method breaks
        // resuming without a compile error.
        Invoke("enableAttack", time);
    }

    protected void enableAttack() {
        attackStarted = true;
    }

    public virtual void startAttack() {
        if (_animator != null) {
            _animator.Play("Attack");
        }

        if (_attackDelay > 0) {
            // The countdown restarts now, so the next cycle runs while the delayed attack is
            // pending.
            _attackSpeed = _attackSpeedDefault;
            Invoke("attack", _attackDelay);
        } else {
            attack();
        }
    }

    public virtual void attack() {
        // Zero means no blocks left. A negative count is never decremented, so it allows endless
        // attacks.
        if (_blockCount == 0) {
            return;
        }

        enableAttack();

        if (_blockCount > 0) {
            _blockCount--;
        }

        _attackSpeed = _attackSpeedDefault;

        // The spawn point adds the child's local offset to the world position, ignoring rotation
        // and scale. For example, at (2,0) with BlockCreator at (0.5,1), the block starts at
        // (2.5,1).
        var createdObject = _blockGenerator.create<Block1>((Vector2) (transform.position + _blockCreatorPosition.localPosition), _damage);
        if (createdObject == null) {
            return;
        }

        _blocks.Add(createdObject);
        createdObject.onCompleteObject = createdObject;
        createdObject.onComplete += delegate(BaseBlock block) {
            _blocks.Remove(block);

            // Update only counts down positive values. Flipping a negative countdown to positive
            // when a block finishes lets the cycle run again.
            if (_attackSpeed < 0) {
                _attackSpeed = -_attackSpeed;
            }
        };

        createdObject.start();
    }

    public int getBlocksCount() {
        // Counts blocks still in play plus those left to fire; a negative count adds nothing.
        var countBlocks = _blocks == null ? 0 : _blocks.Count;
        var countLeft = _blockCount <= 0 ? 0 : _blockCount;

        return countBlocks + countLeft;
    }

    public int getBlockContainersCount() {
        return _blocks == null ? 0 : _blocks.Count;
    }
}
