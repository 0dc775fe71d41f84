/*
 * Tracks a current bullet type and a queued next one, with -1 meaning none. clear sets both to -1,
 * and next advances the queue, drawing random types from _bulletTypes, or from 0 to 3 when no list
 * is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerHolder : MonoBehaviour
{
    private int _currentBullet, _nextBullet;
    public List<int> _bulletTypes;

    private void Awake()
    {
        clear();
    }

    public void updateBulletTypes(List<int> bulletTypes)
    {
        // Keeps a reference to the caller's list, so later changes to that list affect the draw.
        _bulletTypes = bulletTypes;
    }

    public void switchBullets()
    {
        // With no queued bullet, the swap is skipped.
        if(_nextBullet == -1)
        {
            return;
        }

        int current = _currentBullet;

        setCurrentBullet(_nextBullet);
        setNextBullet(current);
    }

    public void next()
    {
        // Example after clear: current gets a random type such as 2 and next gets another such as
        // 0. The following call moves 0 into current and draws a new next.
        setCurrentBullet(generateAndGetCurrentBullet());
        setNextBullet(generateAndGetNextBullet());
    }

    private int generateAndGetCurrentBullet()
    {
        int result = _nextBullet;

        if (result == -1)
        {
            result = getRandomBullet();
        }

        return result;
    }

    public int generateAndGetNextBullet()
    {
        setNextBullet(getRandomBullet());

        return _nextBullet;
    }
    
    public int getRandomBullet()
    {
        if (_bulletTypes == null)
        {
            // Random.Range with ints excludes the upper bound, so the result is 0 to 3.
            return Random.Range(0, 4);
        }

        // An empty list makes index 0 out of range here.
        return _bulletTypes[Random.Range(0, _bulletTypes.Count)];
    }

    public int getCurrentBullet()
    {
        return _currentBullet;
    }

    public void setCurrentBullet(int currentBullet)
    {
        _currentBullet = currentBullet;
    }

    public int getNextBullet()
    {
        return _nextBullet;
    }

    public void setNextBullet(int nextBullet)
    {
        _nextBullet = nextBullet;
    }

    public void clear()
    {
        setCurrentBullet(-1);
        setNextBullet(-1);
    }
}
