/*
 * Counts the displayed score up by one per unpaused frame toward a target set by update, and
 * enlarges the label while a jump of more than three is counting.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreCollect : MonoBehaviour
{
    private Text _text;
    private int _score;
    private int _collectValue;
    private bool _collecting;

    private void Awake()
    {
        _score = 0;

        _text = GetComponentInChildren<Text>();
    }

    private void Update()
    {
        if(!_collecting || Time.timeScale == 0)
        {
            return;
        }

        // The decrement happens after the check. A gap of 5 adds one on five frames, then the
        // sixth frame sees 0 and calls stop.
        if (_collectValue-- > 0)
        {
            setScore(_score + 1);            
        }
        else
        {
            stop();
        }
    }

    public void update(int score)
    {
        // A target at or below the shown score is ignored, so any count already running continues.
        if(_score >= score)
        {
            return;
        }

        if(score - _score > 3)
        {
            _text.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
        }

        // Measured from the shown score, so a new target set mid-count replaces the remaining
        // steps.
        _collectValue = score - _score;
        _collecting = true;
    }

    public void stop()
    {
        _text.transform.localScale = new Vector3(1f, 1f, 1f);
        _collecting = false;
        _collectValue = 0;

        setScore(_score);
    }

    public void setScore(int score)
    {
        _score = score;
        _text.text = "" + _score;
    }
}
