using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Панель задач.
/// </summary>
public class TaskPanel : MonoBehaviour
{
	/// <summary>
	/// Список полос заданий.
	/// </summary>
	private List<GameObject> taskLines;

	/// <summary>
	/// Список полей описаний заданий.
	/// </summary>
	private List<Text> taskTexts;

	/// <summary>
	/// Список полей с оставшимся количеством.
	/// </summary>
	private List<Text> remainTexts;

	/// <summary>
	/// Список максимальных значений.
	/// </summary>
	private List<int> maxValues;
	
	/// <summary>
	/// Показаны ли панели задач.
	/// </summary>
	private bool _showed = false;
	
	/// <summary>
	/// Адаптер к объекту аниматору.
	/// </summary>
	private Animator _animator;
	
	void Awake()
	{		
		//получить аниматор
		_animator = GetComponentInChildren<Animator>();

		//создать списки
		taskLines  = new List<GameObject>();
		taskTexts  = new List<Text>();
		remainTexts = new List<Text>();
		maxValues  = new List<int>();

		Text[] texts = GetComponentsInChildren<Text>();
		foreach (Text item in texts)
		{
			// One zero is added per Text child, not per task, so maxValues is at least as long as
			// taskTexts and stays indexable by task number.
			maxValues.Add(0);
			// Lists are filled in hierarchy order, so task index N maps to the Nth matching name;
			// reordering children changes the mapping.
			if (item.name.IndexOf("TaskText") != -1)
			{
				taskTexts.Add(item);
			}
			else if (item.name.IndexOf("Remain") != -1)
			{
				remainTexts.Add(item);
			}
		}

		Transform[] transforms = GetComponentsInChildren<Transform>();
		foreach (Transform item in transforms)
		{
			if (item.tag == "TaskLine")
			{
				// Every task line starts without its completion mark.
				item.GetComponent<ImageOkEnable>().disable();
				taskLines.Add(item.gameObject);
			}
		}

		//панель задач должа быть по умолчанию скрыта
		_showed = false;
	}

	/// <summary>
	/// Сбросить задания.
	/// </summary>
	public void reset()
	{
		//выключить линии
		foreach (GameObject item in taskLines)
		{
			item.GetComponent<ImageOkEnable>().disable();
			// Lines stay inactive until setTaskText switches them on again.
			item.SetActive(false);
		}
	}

	/// <summary>
	/// Загрузить задание.
	/// </summary>
	/// <param name="task">Номер задани.</param>
	/// <param name="text">Текст задания.</param>
	public void setTaskText(int task, string text)
	{
		taskLines[task].SetActive(true);
		taskTexts[task].text = text;
	}

	/// <summary>
	/// Нстановить максимальное значение для задания.
	/// </summary>
	/// <param name="task">Номер задания.</param>
	/// <param name="value">Максимальное значение.</param>
	public void setTaskMaxValue(int task, int value, bool single = false)
	{
		//если значение равно нулю, то ничего не показывать
		if (value <= 0 || single)
		{
			remainTexts[task].enabled = false;
			return;
		}

		remainTexts[task].enabled = true;
		remainTexts[task].text = "0/" + value;
		maxValues[task]        = value;
	}

	/// <summary>
	/// Установить значение для задания.
	/// </summary>
	/// <param name="task">Номер задания.</param>
	/// <param name="value">Значение.</param>
	public void setTaskValue(int task, int value)
	{
		// A zero max means the counter is hidden, so progress updates are ignored.
		if (maxValues[task] <= 0)
			return;

		// Clamped for display, so 7 of max 5 shows "5/5".
		if (value > maxValues[task])
			value = maxValues[task];
		
		remainTexts[task].text = value + "/" + maxValues[task];
	}

	/// <summary>
	/// Установить задание выполненным.
	/// </summary>
	/// <param name="task">Номер задания.</param>
	public void taskCompleted(int task)
	{
		remainTexts[task].enabled = false;
		taskLines[task].GetComponent<ImageOkEnable>().enable();
	}

	/// <summary>
	/// Переключить.
	/// </summary>
	public void switchTaskPanel()
	{
		// Follows only the flag, not the animator state, so a direct Play call elsewhere would
		// desync it.
		if (_showed)
			hide();
		else
			show();
	}

	/// <summary>
	/// Спрятать.
	/// </summary>
	public void hide()
	{
		_showed = false;
		_animator.Play("Hide");
	}

	/// <summary>
	/// Показать.
	/// </summary>
	public void show()
	{
		_showed = true;
		_animator.Play("Show");
	}
}
