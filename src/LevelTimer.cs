/*
 * Counts a float time down each frame, shows it as text, and fires callbacks once when it reaches
 * zero. Nothing counts until start is called, and frames with a zero timeScale are skipped. On
 * completion, onComplete gets onCompleteArgs first, then onCompleteVoid runs, and counting stops
 * until start is called again.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelTimer : MonoBehaviour {
    public GameObject timerPanel;
    public Text timerText;       
    public OnComplete onComplete;
    public OnCompleteVoid onCompleteVoid;
    public object[] onCompleteArgs;
    public float time;
    bool _completed = false;
    bool _started = false;

    public delegate void OnComplete(params object[] args);
    public delegate void OnCompleteVoid();

    void Awake() {
        timerText = timerText.GetComponent<Text>();        
    }

    void Update() {
        if(_completed || !_started || Time.timeScale == 0)
            return;
        time -= Time.deltaTime;
        updateTimerText(time);
        if(time <= 0 && !_completed) {
            _completed = true;
            if(onComplete != null)
                onComplete(onCompleteArgs);
            if(onCompleteVoid != null)
                onCompleteVoid();
        }
    }

    #region General methods

    /// <summary>
    /// Passing -1, the default, keeps the current time field, such as an inspector value or what
    /// remains from a previous run.
    /// </summary>
    public void start(float time = -1) {
        if(time != -1) {
            this.time = time;
        }
        updateTimerText(this.time);        
        _completed = false;
        _started = true;
    }
       
    void updateTimerText(float value) {
        // The cast truncates toward zero, so 3.7 seconds shows as 3 and -0.2 as 0.
        timerText.text = Converter.formatTime((int)value);    
    }

    public void setTimerActive(bool active) {
        timerPanel.SetActive(active);
    }
    #endregion
}
