using UnityEngine;

/// <summary>
/// Описание, правила игры и авторы.
/// </summary>
public class Help : MonoBehaviour
{
	/// <summary>
	/// Описание.
	/// </summary>
	public GameObject description;
	
	/// <summary>
	/// Правила игры.
	/// </summary>
	public GameObject rules;
		
	/// <summary>
	/// Управление.
	/// </summary>
	public GameObject controls;
	
	/// <summary>
	/// Авторы.
	/// </summary>
	public GameObject authors;
	
	/// <summary>
	/// Контакты.
	/// </summary>
	public GameObject contacts;

	/// <summary>
	/// Показать описание.
	/// </summary>
	public void show()
	{
		// Each method turns on exactly one page and turns off the other four, so exactly one page
		// is visible afterwards.
		description.SetActive(true);
		rules.SetActive(false);
		controls.SetActive(false);
		authors.SetActive(false);
		contacts.SetActive(false);
	}

	/// <summary>
	/// Показать правила
	/// </summary>
	public void showRules()
	{
		description.SetActive(false);
		rules.SetActive(true);
		controls.SetActive(false);
		authors.SetActive(false);
		contacts.SetActive(false);
	}

	/// <summary>
	/// Показать управление.
	/// </summary>
	public void showControls()
	{
		description.SetActive(false);
		rules.SetActive(false);
		controls.SetActive(true);
		authors.SetActive(false);
		contacts.SetActive(false);
	}

	/// <summary>
	/// Показать авторов.
	/// </summary>
	public void showAuthors()
	{
		description.SetActive(false);
		rules.SetActive(false);
		controls.SetActive(false);
		authors.SetActive(true);
		contacts.SetActive(false);
	}

	/// <summary>
	/// Показать контакты.
	/// </summary>
	public void showContacts()
	{
		description.SetActive(false);
		rules.SetActive(false);
		controls.SetActive(false);
		authors.SetActive(false);
		contacts.SetActive(true);
	}
}
