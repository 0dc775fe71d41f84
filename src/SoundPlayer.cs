using UnityEngine;

/**
 * 
 * Класс управления звуком.
 * В играх типа тетриса, есть один важный нюанс - зажатие клавиш.
 * Не стоит проигрывать звук, пока клавиша зажата, поэтому есть методы playOnce
 * Иначе играть все равно придется в тишине
 * 
 **/

public class SoundPlayer {
	/// <summary>
	/// Set once when the class is first used, so GameModel.Instance must exist by then.
	/// </summary>
	private static GameModel model = GameModel.Instance;

	//проигрывания звука, только когда звук включен. Вначале отлавливается событие, затем проигрывается
	public static void play(AudioSource source, float vol, bool onSound) {
		if (!onSound) { return; }
		source.volume = vol;
		source.Play();
	}

	//проигрывания звука, только когда звук включен. Звук не может быть громче 0.3f
	public static void play(AudioSource source) {
		if (model.soundOn) {
			// Volume is capped at 0.3, so a setting of 0.8 plays at 0.3.
			source.volume = (model.volSound > 0.3f) ? 0.3f : model.volSound;
			source.Play();
		}
	}
	
	//проигрывание форсировано
	public static void playForce(AudioSource source) {
		source.volume = 1;
		source.Play();
	}

	//проигрывание звука один раз, только когда звук включен
	public static void playOnce(AudioSource source, AudioClip clip) {
		if (model.soundOn) {
			source.PlayOneShot(clip, (model.volSound > 0.3f) ? 0.3f : model.volSound);
		}
	}

	/// <summary>
	/// Plays even when sound is off, but still follows the 0.3 cap.
	/// </summary>
	public static void playOnceForce(AudioSource source, AudioClip clip) {
		source.PlayOneShot(clip, (model.volSound > 0.3f) ? 0.3f : model.volSound);
	}
}
