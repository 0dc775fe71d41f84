/*
 * Writes the sound, music and sensitivity settings into the model through setters and fills the
 * scrollbars from the model. Sensitivity is stored at double the bar's value. The static _started
 * flag makes the first OnDisable only set the flag; after that, every enable refreshes the bars
 * and every disable saves the model.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Класс обработчик настроек звука, музыки и чувствительности
/// </summary>
public class Settings: MainClass
{

    [SerializeField] private Scrollbar _sound;
    [SerializeField] private Scrollbar _music;
    [SerializeField] private Scrollbar _sens;

    /// <summary>
    /// Being static, the flag is shared by every Settings instance and keeps its value when a scene
    /// reloads.
    /// </summary>
    private static bool _started = false;

    public float Sound
    {
        set { model.volSound = value; }
    }

    public float Music
    {
        set
        {
            print(value);
            model.volMusic = value;

            // Music listeners hear about a change right away, while a sound change is only stored
            // in the model.
            DelegateManager.dispatchMusicVolume(value);
        }
    }

    public float Sensitivity
    {
        // A Scrollbar value runs from 0 to 1, so sensitivity runs from 0 to 2; a bar at 0.75
        // stores 1.5.
        set { model.sensitivity = value * 2; }
    }

    // Use this for initialization
    void Start()
    {
        // model is taken from GameModel.Instance again here, after Awake-time setup.
        model = GameModel.Instance;
    }

    void OnEnable()
    {
        if (_started)
        {
            updatebars();    
        }
        
    }

    void OnDisable()
    {
        if (_started)
        {
            model.save();
        }
        else
        {
            // The first disable only sets the flag, so no save happens before the bars have been
            // shown once.
            _started = true;
        }
        
    }

    public void reset()
    {
        DelegateManager.dispatchResetGameEvent();
    }

    private void updatebars()
    {
        _sound.value = model.volSound;
        _music.value = model.volMusic;
        // Halving reverses the doubling in Sensitivity, so a stored 1.5 puts the bar back at 0.75.
        _sens.value = model.sensitivity * 0.5f;
    }
}
