/*
 * Shows floating score text: show takes a free text from the registered pool and runs it for 0.5
 * to 0.6 seconds, or does nothing if none is free.
 */
using UnityEngine;

public class ScreenScoreManager {

    private static ScreenTextsPool _pool;

    public static void setTextsPool(ScreenTextsPool pool) {
        _pool = pool;
    }

    public static void show(Vector2 position, string value) {
        PoolableText _text = _pool.get();
        if (_text == null) return;
        _text.setText(value);
        _text.start(Random.Range(0.5F, 0.6F), position);
    }
}
