/*
 * Plays short effect clips by index through one AudioSource added in Awake, muted when sound is
 * off in GameModel. WIND, UFO and ANITA are indices into _clips, so that array must have at least
 * seven entries for them.
 */
using UnityEngine;

public class SoundEffect : MonoBehaviour {
    public static int WIND = 4;
    public static int UFO = 5;
    public static int ANITA = 6;

    [SerializeField]
    private AudioClip[] _clips;
    private AudioSource _source;

    void Awake() {
        _source = gameObject.AddComponent<AudioSource>();
        _source.loop = true;
        _source.volume = GameModel.Instance.soundOn ? GameModel.Instance.volSound : 0;
    }

    public void play(int index) {
        _source.PlayOneShot(_clips[index]);
    }

    public void stop() {
        _source.Stop();
    }
}
