/*
 * Plays one randomly chosen looping background track, but only if sound was on in GameModel when
 * Awake ran. Awake loads the clip, adds an AudioSource and sets its volume, and Start begins
 * playback. The _inited flag is set only on that path, and play, stop and pause check it first, so
 * with sound off they do nothing.
 */
using UnityEngine;

public class GameSoundManager: MonoBehaviour {
    AudioClip _music;
    AudioSource _source;
    bool _inited = false;

    float _volMusic = 0;
    string _filename = null;
    ResourceRequest _request;
    
    void Awake() {
        if(!GameModel.Instance.soundOn) return;        
        _inited = true;
        // The int overload of Random.Range excludes its maximum, so the suffix is 1 to 5.
        _filename = "sounds/fone" + Random.Range(1,6);        
        _music = Resources.Load<AudioClip>(_filename);
        _source = gameObject.AddComponent<AudioSource>();
        _source.clip = Resources.Load<AudioClip>(_filename);        
        _source.loop = true;
        _source.volume = GameModel.Instance.volMusic;
    }

    void Start() {
        if(!GameModel.Instance.soundOn) return;
        play();
    }

    public void play() {
        if(!_inited) return;
        if(!_source.isPlaying) _source.Play();
    }

    public void stop() {
        if(!_inited) return;
        _source.Stop();
        // stop releases the clip referenced by _music after halting the source.
        Resources.UnloadAsset(_music);
        _music = null;
    }

    public void pause(){
        if(!_inited) return;
        _source.Pause();
    }
}
