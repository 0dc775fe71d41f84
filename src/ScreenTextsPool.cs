/*
 * Keeps a fixed set of 30 floating texts: it builds them once, registers itself with
 * ScreenScoreManager and hands out free ones. releasedText remembers the last freed index so get
 * can often skip the scan. clear destroys the set and lets a later init rebuild it.
 */
using UnityEngine;

public class ScreenTextsPool : MonoBehaviour {

    [SerializeField] private PoolableText textSample;
    private PoolableText[] _texts;
    private int _maxCount = 30, releasedText;

    /// <summary>
    /// Static, so only the first init across all instances builds texts, until clear resets the
    /// flag.
    /// </summary>
    private static bool inited = false;

    public void init() {
        if (inited) return;
        inited = true;
        _texts = new PoolableText[_maxCount];
        // Hiding the sample first makes every clone start hidden.
        textSample.gameObject.SetActive(false);
        for (int i = 0; i < _maxCount; i++) {
            PoolableText _text = Instantiate<PoolableText>(textSample);
            _text.transform.SetParent(transform);
            _text.getTransform().localScale = Vector3.one;
            _text.getTransform().anchoredPosition = Vector3.zero;
            _text.setTextT();
            _text.num = i;
            _texts[i] = _text;
        }
        ScreenScoreManager.setTextsPool(this);
        releasedText = 0;
    }

    /// <summary>
    /// get does not mark the text in use; until start or use runs on it, another get returns the
    /// same text.
    /// </summary>
    public PoolableText get() {
        // The last released index is tried first; a full scan runs only when it is taken, and -1
        // means none is free. A cleared pool has no texts to give.
        if (_texts == null) return null;
        // For example, with texts 0 to 4 in use and releasedText 0, the scan picks 5.
        if (releasedText == -1 || _texts[releasedText].getOnUse()) {
            releasedText = -1;
            for (int i = 0; i < _maxCount; i++) {
                if (!_texts[i].getOnUse()) {
                    releasedText = i;
                    break;
                }
            }
        }
        if (releasedText == -1) return null;
        return _texts[releasedText];
    }

    public void release(int index) {
        releasedText = index;
        _texts[releasedText].unUse();
    }

    public void release(PoolableText text) {
        releasedText = text.num;
        _texts[releasedText].unUse();
    }

    public void releaseAll() {
        for (int i = 0; i < _maxCount; i++) {
            _texts[i].unUse();
        }
        releasedText = 0;
    }

    public void clear() {
        if (!inited) return;
        for (int i = 0; i < _maxCount; i++) {
            _texts[i].unUse();
            Destroy(_texts[i].gameObject);
        }
        _texts = null;
        inited = false;
    }
}
