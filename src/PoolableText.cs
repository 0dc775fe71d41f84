/*
 * A floating text handed out by a pool. start places it, marks it in use and shows it. Update
 * lifts it 5 units per second until its time runs out, then hides it and frees it for reuse; unUse
 * does the same at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class PoolableText : MonoBehaviour {

    private bool onUse;
    private bool started;
    private float time;
    public int num;

    [SerializeField] private Text _text;
    [SerializeField] private RectTransform _rectTransform;

    private void Awake() {
        setTextT();
    }

    public void setTextT() {
        // The pool also calls this on each clone, because clones come from an inactive sample and
        // their Awake waits until activation.
        _text = GetComponent<Text>();
    }

    public void setText(string text) {
        _text.text = text;
    }

    public RectTransform getTransform() {
        return _rectTransform;
    }

    public void setPosition(Vector3 position) {
        transform.position = position;
    }

    public bool getOnUse() {
        return onUse;
    }

    public void use() {
        onUse = true;
    }
    
    public void unUse() {
        onUse = false;
        started = false;
        gameObject.SetActive(false);
    }

    public void start(float time, Vector3 position) {
        getTransform().position = position;
        this.time = time;
        use();
        started = true;
        gameObject.SetActive(true);
    }

    void Update () {
        if (!onUse || !started) return;
        if (time > 0) {
            transform.position = new Vector3(transform.position.x, transform.position.y + Time.deltaTime * 5);
            time -= Time.deltaTime;
        } else {
            started = false;
            onUse = false;
            gameObject.SetActive(false);
        }
    }
}
