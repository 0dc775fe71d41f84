using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Панель задач на стартовом экране.
/// </summary>
public class TaskPanelStart : MonoBehaviour
{
	/// <summary>
	/// Панель с заданиями.
	/// </summary>
	public GameObject taskPanel;

	/// <summary>
	/// Поле с информацией о текущей главе и задании.
	/// </summary>
	public Text taskInfo;

	/// <summary>
	/// Поле с названием заданий
	/// </summary>
	public Text taskCaption;

	/// <summary>
	/// Поле с заданием.
	/// </summary>
	public Text taskText1;

	/// <summary>
	/// Поля с заданием.
	/// </summary>
	public Text taskText2;

	/// <summary>
	/// Поля с заданием.
	/// </summary>
	public Text taskText3;

	/// <summary>
	/// Список задний.
	/// </summary>
	private Text[] taskTexts;

	void Awake()
	{
		//инициализация полей
		taskInfo    = taskInfo.GetComponent<Text>();
		taskCaption = taskCaption.GetComponent<Text>();
		taskText1   = taskText1.GetComponent<Text>();
		taskText2   = taskText2.GetComponent<Text>();
		taskText3   = taskText3.GetComponent<Text>();

		// All three lines start hidden and are shown one by one through setTaskText.
		taskText1.enabled = taskText2.enabled = taskText3.enabled = false;

		taskTexts = new Text[] { taskText1, taskText2, taskText3 };
	}

	/// <summary>
	/// Сбросить задания.
	/// </summary>
	public void reset()
	{
		foreach (Text item in taskTexts)
		{
			item.enabled = false;
		}
	}

	/// <summary>
	/// Установить первоначальную информацию о заданиях.
	/// </summary>
	/// <param name="chapter">Текущая глава.</param>
	/// <param name="mission">Текущая миссия.</param>
	public void setTaskInfo(int chapter, int mission)
	{
		// Shows the key constants themselves, not looked-up translations.
		taskInfo.text    = ControlPanelKeys.CHAPTER_CAPTION + ": " + chapter + " " 
			+ ControlPanelKeys.MISSION_CAPTION + ": " + mission;
		taskCaption.text = ControlPanelKeys.TASKS_CAPTION;
	}

	/// <summary>
	/// Установить текст задания.
	/// </summary>
	/// <param name="task">Номер задания.</param>
	/// <param name="text">Текст задания.</param>
	public void setTaskText(int task, string text)
	{
		// The task index must be 0 to 2, the length of taskTexts.
		taskTexts[task].enabled = true;
		taskTexts[task].text    = text;
	}

	/// <summary>
	/// Показать панель.
	/// </summary>
	public void show()
	{
		taskPanel.SetActive(true);
	}

	/// <summary>
	/// Спрятать панели.
	/// </summary>
	public void hide()
	{
		taskPanel.SetActive(false);
	}
}
