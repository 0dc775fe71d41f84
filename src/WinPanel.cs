using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Панель выигрыша.
/// </summary>
public class WinPanel : MonoBehaviour
{
	/// <summary>
	/// Кнопка далее.
	/// </summary>
	public GameObject nextButton;

	/// <summary>
	/// Повторить.
	/// </summary>
	public GameObject restartButton;

	/// <summary>
	/// Выйти.
	/// </summary>
	public GameObject exitButton;

	/// <summary>
	/// Поле со счетом.
	/// </summary>
	public Text scoreText;

	/// <summary>
	/// Поле с суммой монет.
	/// </summary>
	public Text moneyText;
	
	/// <summary>
	/// Адаптер к источнику звука.
	/// </summary>
	private AudioSource _audioSource;
	
	void Awake()
	{
		_audioSource = GetComponent<AudioSource>();
		// Subscribed in Awake so the captions get set on the first gameplay load.
		DelegateManager.loadGamePlayEvent += start;
	}

	void OnDestroy()
	{
		DelegateManager.loadGamePlayEvent -= start;
	}

	/// <summary>
	/// Старт.
	/// </summary>
	public virtual void start()
	{
		nextButton.GetComponentInChildren<Text>().text    = ControlPanelKeys.RESULT_CONTINUE_CAPTION;
		restartButton.GetComponentInChildren<Text>().text = ControlPanelKeys.RESULT_RESTART_CAPTION;
		exitButton.GetComponentInChildren<Text>().text    = ControlPanelKeys.RESULT_EXIT_CAPTION;
		// Unsubscribes itself, so the captions are set only once per instance.
		DelegateManager.loadGamePlayEvent -= start;
	}

	/// <summary>
	/// Инициализация.
	/// </summary>
	/// <param name="volume">Громкость.</param>
	public void init(float volume)
	{
		// Capped at 0.5; a volume of 0.8 plays at 0.5, while 0.3 stays 0.3.
		_audioSource.volume = (volume > 0.5f) ? 0.5f : volume;
	}
	
	/// <summary>
	/// Обновить счет.
	/// </summary>
	/// <param name="value">Значение.</param>
	public void updateScore(int value)
	{
		scoreText.text = ControlPanelKeys.SCORE_CAPTION + ": " + value;
		// The win sound plays on every score update.
		_audioSource.Play();
	}
	
	/// <summary>
	/// Обновить монетки.
	/// </summary>
	/// <param name="value">Значение.</param>
	public void updateMoney(int value)
	{
		moneyText.text = ControlPanelKeys.MONEY_CAPTION + ": " + value;
	}
}
