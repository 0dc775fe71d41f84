using UnityEngine;

/// <summary>
/// Управление музыкой.
/// </summary>
public class SoundManager : MainClass
{
	/// <summary>
	/// Музыка.
	/// </summary>
	[SerializeField]
	private AudioClip menuSound;

	/// <summary>
	/// Источник звука.
	/// </summary>
	private AudioSource source;

	/// <summary>
	/// Был ли уже вызван данный скрипт.
	/// </summary>
	private bool _started = false;
	
	void Awake()
	{
		// The base Awake runs before model is assigned here, so anything the base sets up must not
		// depend on this class's fields.
		base.Awake();

		model  = GameModel.Instance;
		source = GetComponent<AudioSource>();
		source.clip = menuSound;
		source.loop = true;

		// Playback starts only when the main menu load event fires, not in Awake; the handlers are
		// removed again in OnDestroy.
		DelegateManager.loadMainMenuEvent += start;
		DelegateManager.musicVolumeEvent += volume;
	}

	void OnDestroy()
	{
		DelegateManager.loadMainMenuEvent -= start;
		DelegateManager.musicVolumeEvent  -= volume;
	}

	/// <summary>
	/// Старт скрипта.
	/// </summary>
	private void start()
	{
		// Uses the saved flag, so the first play follows the last soundOn or soundOff choice.
		if (model.soundOn)
		{
			DelegateManager.dispatchSoundOnEvent();
			play();
		}
		else
		{
			DelegateManager.dispatchSoundOffEvent();
		}
	}

	/// <summary>
	/// Включить музыку.
	/// </summary>
	public void soundOn()
	{
		// Listeners are notified before the flag is saved, so during the event model.soundOn still
		// holds the old value.
		DelegateManager.dispatchSoundOnEvent();
		model.soundOn = true;
		model.save();

		play();
	}

	/// <summary>
	/// Выключить музыку.
	/// </summary>
	public void soundOff()
	{
		DelegateManager.dispatchSoundOffEvent();
		model.soundOn = false;
		model.save();

		source.Stop();
	}

	/// <summary>
	/// Управление громкостью звука.
	/// </summary>
	/// <param name="value">Громкость звука.</param>
	public void volume(float value)
	{
		// Sets only the live source; the saved volMusic is read again on each play and overrides
		// this value.
		source.volume = value;
	}

	/// <summary>
	/// Играть музыку.
	/// </summary>
	private void play()
	{
		source.volume = model.volMusic;
		source.Play();
	}
}
