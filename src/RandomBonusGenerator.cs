/*
 * Periodically rolls for a gold bonus and raises bonusEvent when the roll wins. start copies the
 * period and GameModel's money probability. Update counts down only while started, unpaused and
 * subscribed, and it calls generate each time the period runs out.
 */
using UnityEngine;

public class RandomBonusGenerator : MonoBehaviour {
    public float time;

    /*
     * * 1- MONEY
     */
    public const int BONUS_GOLD = 1;
    public delegate void Delegate(int bonus);
    public event Delegate bonusEvent;

    float _probability;

    float _time;
    bool _started = false;

    public void start() {
        _time = time;
        _probability = GameModel.Instance.moneyProbability;
        _started = true;
    }

    public void stop() {
        _started = false;
    }

    void Update() {
        if(Time.timeScale == 0 || !_started || bonusEvent == null) {
            return;
        }

        _time -= Time.deltaTime;
        if(_time <= 0) {
            _time = time;
            generate();
        }
    }

    public void generate() {
        if(bonusEvent == null) {
            return;
        }

        float result = Random.Range(0f,1f);
        // Passes with chance _probability; for example 0.2 passes when result is above 0.8.
        if(result > (1 - _probability)) {
            // The int overload returns 0 to 3 and only 1 raises the event, so one passing roll in
            // four wins; with probability 0.2, a tick gives gold about 5% of the time.
            float rand = Random.Range(0,4);
            switch((int)rand) {
                case 1: bonusEvent(BONUS_GOLD);
                        break;
            }
        }
    }
}
