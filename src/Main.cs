/*
 * Sets up the game on the first scene and fills the static Dictionary tables from localized XML
 * resources. Awake lets only one instance survive, adds GameModel and DataLoader to its object and
 * subscribes to the reset and scene-loaded events. Start initializes the model, loads saves and,
 * once per application run, reads the XML files for the system language (Russian, otherwise
 * English), then localizes the main menu. Load order matters: the main-menu About section and the
 * about file share Dictionary.about, and the six game-play sections share Dictionary.gamePlay,
 * which only loadGame creates.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// Класс, отвечающий за сцену.
/// </summary>
public class Main : MainClass
{
	void Awake()
	{
		//если первая сцена уже была загружена, то не создавать
		if (GameModel.created) 
		{
			// Destroy is deferred until the end of the frame, so the return is what stops this
			// duplicate from adding components and event handlers.
			Destroy(gameObject);
			return;
		}

		//частота кадров
		Application.targetFrameRate = 60;

		gameObject.AddComponent<GameModel>();
		gameObject.AddComponent<DataLoader>();

		DelegateManager.resetGameEvent          += reset;
		DelegateManager.loadSceneCompletedEvent += loadedScene;

		// Reached only by the surviving instance, after its components have been added.
		base.Awake();
	}

	/// <summary>
	/// Была загружена сцена.
	/// </summary>
	/// <param name="scene">Идентификатор сцены.</param>
	private void loadedScene(int scene)
	{
		//локализация
		switch (scene)
		{
			// Any other scene id is ignored.
			case 0 : Localize.localizeMainMenu(); break;
			case 1 : Localize.localizeGamePlay(); break;
		}
	}

	/// <summary>
	/// The XML dictionaries are filled before the Localize calls at the end of Start.
	/// </summary>
	void Start()
	{
		//инициализировать счета
		model.init();

		//загрузить сохранения
		loadData();

		//если первая инициализация, то загрузить данные с xml файла
		if ( !ApplicationModel.initialized )
		{
			// The flag is set before loading, so if loadXml throws, a later Start still skips
			// loading.
			ApplicationModel.initialized = true;
			loadXml();
		}

		//локализация
		Localize.localizeIap();
		// The IAP and main-menu localization run on every Start, not only on the first one.
		Localize.localizeMainMenu();
	}

	/// <summary>
	/// Сброс всех данных.
	/// </summary>
	public void reset()
	{
		model.reset();
		// Dispatched after the reset so the state panel shows the cleared values.
		DelegateManager.dispatchUpdateStatePanelEvent();
	}

	/// <summary>
	/// Загрузить данные.
	/// </summary>
	private void loadData()
	{
		model.load();
		// Dispatched after loading so the state panel shows the saved values.
		DelegateManager.dispatchUpdateStatePanelEvent();
	}

	/// <summary>
	/// Считать словари с xml файлов.
	/// </summary>
	private void loadXml()
	{
		// The language code becomes the folder name under Resources, for example
		// dictionaries/ru/tasks; any language other than Russian uses en.
		string lang = "en";

		switch (Application.systemLanguage)
		{
			case SystemLanguage.Russian : lang = "ru"; break;
		}

		//считать все ключи
		loadTasks(lang);
		// loadMainMenu must come before loadAboutContent: it fills Dictionary.about from the About
		// section, and loadAboutContent then adds to that same dictionary.
		loadMainMenu(lang);
		loadChapterDescriptions(lang);
		loadShopItems(lang);
		loadAboutContent(lang);
		loadGamePlay(lang);
	}

	/// <summary>
	/// Загрузить задания на все миссии.
	/// </summary>
	/// <param name="lang">Язык.</param>
	private void loadTasks(string lang)
	{
		// Maps each chapter value to a map from level number to that task's description lines.
		Dictionary<int, Dictionary<int, string[]>> tasks = new Dictionary<int, Dictionary<int, string[]>>();

		//открыть словарь
		TextAsset dict = Resources.Load<TextAsset>("dictionaries/" + lang + "/tasks");

		//открыть xml
		XmlDocument xmlMission = new XmlDocument();
		// Resources.Load returns null when the asset is missing, which makes dict.text throw here.
		xmlMission.LoadXml(dict.text);

		//получить список глав
		XmlNodeList xmlChapterNodeList = xmlMission.GetElementsByTagName("chapter");
		foreach (XmlNode xmlChapterNode in xmlChapterNodeList)
		{
			//загрузить текст миссии
			XmlDocument xmlChapter = new XmlDocument();
			// Each chapter is parsed as its own document, so the task search below finds only this
			// chapter's tasks and not every task in the file.
			xmlChapter.LoadXml(xmlChapterNode.OuterXml);

			Dictionary<int, string[]> chapter = new Dictionary<int, string[]>();

			XmlNodeList xmlTaskNodeList = xmlChapter.GetElementsByTagName("task");
			foreach (XmlNode xmlTaskNode in xmlTaskNodeList)
			{
				XmlDocument xmlTask = new XmlDocument();
				// Reparsed so that the description search covers only this task.
				xmlTask.LoadXml(xmlTaskNode.OuterXml);

				XmlNodeList xmlTaskDivNodeList = xmlTask.GetElementsByTagName("description");
				string[] descriptions = new string[xmlTaskDivNodeList.Count];

				int i = 0;
				foreach (XmlNode xmlTaskDivNode in xmlTaskDivNodeList)
				{
					string desc = xmlTaskDivNode.InnerText;
					// The _NL_ marker becomes a line break, so "A_NL_B" is stored as "A", a
					// newline, "B".
					descriptions[i++] = desc.Replace("_NL_", "\n");
				}

				// A missing level attribute throws NullReferenceException, a non-numeric one
				// throws FormatException, and a level repeated within one chapter makes Add throw
				// ArgumentException.
				int level = int.Parse(xmlTaskNode.Attributes["level"].Value);
				chapter.Add(level, descriptions);
			}
			
			// A repeated chapter value likewise makes Add throw.
			tasks.Add(int.Parse(xmlChapterNode.Attributes["value"].Value), chapter);
		}

		Dictionary.tasks = tasks;
	}

	/// <summary>
	/// Загрузить словарь для главного меню.
	/// </summary>
	/// <param name="lang">Язык.</param>
	private void loadMainMenu(string lang)
	{
		//открыть словарь
		TextAsset dict = Resources.Load<TextAsset>("dictionaries/" + lang + "/main_menu");

		//открыть xml
		XmlDocument mainMenu = new XmlDocument();
		mainMenu.LoadXml(dict.text);

		// Each loader gets every element with its tag and takes that element's children as
		// entries.
		loadMM(mainMenu.GetElementsByTagName("MainMenu"));
		loadShop(mainMenu.GetElementsByTagName("Shop"));
		loadIap(mainMenu.GetElementsByTagName("Iap"));
		loadSelectChapter(mainMenu.GetElementsByTagName("SelectChapter"));
		loadAbout(mainMenu.GetElementsByTagName("About"));
		loadSettings(mainMenu.GetElementsByTagName("Settings"));
	}

	/// <summary>
	/// Загрузить главное меню.
	/// </summary>
	/// <param name="xmlNodeList">Ключи и атрибуты ключей.</param>
	private void loadMM(XmlNodeList xmlNodeList)
	{
		Dictionary<string, string> keys = new Dictionary<string, string>();
		foreach (XmlNode items in xmlNodeList)
		{
			XmlNodeList itemList = items.ChildNodes;
			// Every child must have name and caption attributes; a comment node has null
			// Attributes and throws.
			foreach (XmlNode item in itemList)
			{
				XmlAttributeCollection attr  = item.Attributes; 
				string                 name  = attr["name"].Value; 
				string                 value = attr["caption"].Value; 
				// A repeated name throws ArgumentException and stops the rest of the load.
				keys.Add(name, value);
			}
		}

		// Replaces any earlier main-menu table with a new one.
		Dictionary.mainMenu = keys;
	}

	/// <summary>
	/// Загрузить магазин.
	/// </summary>
	/// <param name="xmlNodeList">Ключи и атрибуты ключей.</param>
	private void loadShop(XmlNodeList xmlNodeList)
	{
		Dictionary<string, string> keys = new Dictionary<string, string>();
		foreach (XmlNode items in xmlNodeList)
		{
			XmlNodeList itemList = items.ChildNodes;
			foreach (XmlNode item in itemList)
			{
				XmlAttributeCollection attr  = item.Attributes; 
				string                 name  = attr["name"].Value; 
				string                 value = attr["caption"].Value; 
				keys.Add(name, value);
			}
		}

		Dictionary.shop = keys;
	}

	/// <summary>
	/// Загрузить встроенные покупки.
	/// </summary>
	/// <param name="xmlNodeList">Ключи и атрибуты ключей.</param>
	private void loadIap(XmlNodeList xmlNodeList)
	{
		Dictionary<string, string> keys = new Dictionary<string, string>();
		foreach (XmlNode items in xmlNodeList)
		{
			XmlNodeList itemList = items.ChildNodes;
			foreach (XmlNode item in itemList)
			{
				XmlAttributeCollection attr  = item.Attributes; 
				string                 name  = attr["name"].Value; 
				string                 value = attr["caption"].Value; 
				keys.Add(name, value);
			}
		}
		
		Dictionary.iap = keys;
	}

	/// <summary>
	/// Загрузить выбор эпохи.
	/// </summary>
	/// <param name="xmlNodeList">Ключи и атрибуты ключей.</param>
	private void loadSelectChapter(XmlNodeList xmlNodeList)
	{
		Dictionary<string, string> keys = new Dictionary<string, string>();
		foreach (XmlNode items in xmlNodeList)
		{
			XmlNodeList itemList = items.ChildNodes;
			foreach (XmlNode item in itemList)
			{
				XmlAttributeCollection attr  = item.Attributes; 
				string                 name  = attr["name"].Value; 
				string                 value = attr["caption"].Value; 
				keys.Add(name, value);
			}
		}
		
		Dictionary.selectChapter = keys;
	}

	/// <summary>
	/// Загрузить информацию.
	/// </summary>
	/// <param name="xmlNodeList">Ключи и атрибуты ключей.</param>
	private void loadAbout(XmlNodeList xmlNodeList)
	{
		// Adds to the existing about table when there is one, because loadAboutContent later adds
		// to the same dictionary.
		Dictionary<string, string> keys = Dictionary.about ?? new Dictionary<string, string>();
		foreach (XmlNode items in xmlNodeList)
		{
			XmlNodeList itemList = items.ChildNodes;
			foreach (XmlNode item in itemList)
			{
				XmlAttributeCollection attr  = item.Attributes; 
				string                 name  = attr["name"].Value; 
				string                 value = attr["caption"].Value; 
				keys.Add(name, value);
			}
		}
		
		Dictionary.about = keys;
	}

	/// <summary>
	/// Загрузить настройки.
	/// </summary>
	/// <param name="xmlNodeList">Ключи и атрибуты ключей.</param>
	private void loadSettings(XmlNodeList xmlNodeList)
	{
		Dictionary<string, string> keys = new Dictionary<string, string>();
		foreach (XmlNode items in xmlNodeList)
		{
			XmlNodeList itemList = items.ChildNodes;
			foreach (XmlNode item in itemList)
			{
				XmlAttributeCollection attr  = item.Attributes; 
				string                 name  = attr["name"].Value; 
				string                 value = attr["caption"].Value; 
				keys.Add(name, value);
			}
		}
		
		Dictionary.settings = keys;
	}

	/// <summary>
	/// Загрузить игровой процесс.
	/// </summary>
	/// <param name="lang">Язык.</param>
	private void loadGamePlay(string lang)
	{
		//открыть словарь
		TextAsset dict = Resources.Load<TextAsset>("dictionaries/" + lang + "/game_play");
		
		//открыть xml
		XmlDocument gamePlay = new XmlDocument();
		gamePlay.LoadXml(dict.text);
		
		// loadGame must run first: it is the only one of these six that creates
		// Dictionary.gamePlay when it is null, and the other five add straight into it.
		loadGame(gamePlay.GetElementsByTagName("GamePlay"));
		loadResult(gamePlay.GetElementsByTagName("Result"));
		loadWin(gamePlay.GetElementsByTagName("Win"));
		loadLose(gamePlay.GetElementsByTagName("Lose"));
		loadContinue(gamePlay.GetElementsByTagName("Continue"));
		loadMessages(gamePlay.GetElementsByTagName("Messages"));
	}

	/// <summary>
	/// Загрузить игровой процесс.
	/// </summary>
	/// <param name="xmlNodeList">Ключи и атрибуты ключей.</param>
	private void loadGame(XmlNodeList xmlNodeList)
	{
		// On the first load Dictionary.gamePlay is null, so a new dictionary is created here.
		Dictionary<string, string> keys = Dictionary.gamePlay ?? new Dictionary<string, string>();
		foreach (XmlNode items in xmlNodeList)
		{
			XmlNodeList itemList = items.ChildNodes;
			foreach (XmlNode item in itemList)
			{
				XmlAttributeCollection attr  = item.Attributes; 
				string                 name  = attr["name"].Value; 
				string                 value = attr["caption"].Value; 
				keys.Add(name, value);
			}
		}

		Dictionary.gamePlay = keys;
	}

	/// <summary>
	/// Загрузить результаты.
	/// </summary>
	/// <param name="xmlNodeList">Ключи и атрибуты ключей.</param>
	private void loadResult(XmlNodeList xmlNodeList)
	{
		// There is no null fallback here, and this relies on loadGame having stored the
		// dictionary. A name used in both the GamePlay and Result sections makes Add throw,
		// because all six sections share one key space.
		Dictionary<string, string> keys = Dictionary.gamePlay;
		foreach (XmlNode items in xmlNodeList)
		{
			XmlNodeList itemList = items.ChildNodes;
			foreach (XmlNode item in itemList)
			{
				XmlAttributeCollection attr  = item.Attributes; 
				string                 name  = attr["name"].Value; 
				string                 value = attr["caption"].Value; 
				keys.Add(name, value);
			}
		}
		
		// keys is the same object already stored, so this assignment leaves the reference
		// unchanged.
		Dictionary.gamePlay = keys;
	}

	/// <summary>
	/// Загрузить выигрыш.
	/// </summary>
	/// <param name="xmlNodeList">Ключи и атрибуты ключей.</param>
	private void loadWin(XmlNodeList xmlNodeList)
	{
		Dictionary<string, string> keys = Dictionary.gamePlay;
		foreach (XmlNode items in xmlNodeList)
		{
			XmlNodeList itemList = items.ChildNodes;
			foreach (XmlNode item in itemList)
			{
				XmlAttributeCollection attr  = item.Attributes; 
				string                 name  = attr["name"].Value; 
				string                 value = attr["caption"].Value; 
				keys.Add(name, value);
			}
		}
		
		Dictionary.gamePlay = keys;
	}

	/// <summary>
	/// Загрузить проигрыш.
	/// </summary>
	/// <param name="xmlNodeList">Ключи и атрибуты ключей.</param>
	private void loadLose(XmlNodeList xmlNodeList)
	{
		Dictionary<string, string> keys = Dictionary.gamePlay;
		foreach (XmlNode items in xmlNodeList)
		{
			XmlNodeList itemList = items.ChildNodes;
			foreach (XmlNode item in itemList)
			{
				XmlAttributeCollection attr  = item.Attributes; 
				string                 name  = attr["name"].Value; 
				string                 value = attr["caption"].Value; 
				keys.Add(name, value);
			}
		}
		
		Dictionary.gamePlay = keys;
	}

	/// <summary>
	/// Загрузить "продолжение".
	/// </summary>
	/// <param name="xmlNodeList">Ключи и атрибуты ключей.</param>
	private void loadContinue(XmlNodeList xmlNodeList)
	{
		Dictionary<string, string> keys = Dictionary.gamePlay;
		foreach (XmlNode items in xmlNodeList)
		{
			XmlNodeList itemList = items.ChildNodes;
			foreach (XmlNode item in itemList)
			{
				XmlAttributeCollection attr  = item.Attributes; 
				string                 name  = attr["name"].Value; 
				string                 value = attr["caption"].Value; 
				keys.Add(name, value);
			}
		}
		
		Dictionary.gamePlay = keys;
	}

	/// <summary>
	/// Загрузить сообщения.
	/// </summary>
	/// <param name="xmlNodeList">Ключи и атрибуты ключей.</param>
	private void loadMessages(XmlNodeList xmlNodeList)
	{
		Dictionary<string, string> keys = Dictionary.gamePlay;
		foreach (XmlNode items in xmlNodeList)
		{
			XmlNodeList itemList = items.ChildNodes;
			foreach (XmlNode item in itemList)
			{
				XmlAttributeCollection attr  = item.Attributes; 
				string                 name  = attr["name"].Value; 
				string                 value = attr["caption"].Value; 
				keys.Add(name, value);
			}
		}
		
		Dictionary.gamePlay = keys;
	}

	/// <summary>
	/// Загрузить описания глав.
	/// </summary>
	/// <param name="lang">Язык.</param>
	private void loadChapterDescriptions(string lang)
	{
		//открыть словарь
		TextAsset dict = Resources.Load<TextAsset>("dictionaries/" + lang + "/chapter_descriptions");
		
		//открыть xml
		XmlDocument descriptions = new XmlDocument();
		descriptions.LoadXml(dict.text);
		
		// Each child of a descriptions element describes one chapter.
		XmlNodeList xmlDescriptionsNodeList = descriptions.GetElementsByTagName("descriptions");
		
		Dictionary<int, ChapterDescription> chapterDescriptions = new Dictionary<int, ChapterDescription>();

		foreach (XmlNode xmlDescriptionsNode in xmlDescriptionsNodeList)
		{
			XmlNodeList xmlDescriptionNodeList = xmlDescriptionsNode.ChildNodes;
			foreach (XmlNode xmlDescriptionNode in xmlDescriptionNodeList)
			{
				XmlAttributeCollection attrs = xmlDescriptionNode.Attributes; 

				// Chapter numbers are the keys, so two descriptions with the same chapter make Add
				// throw.
				int    chapter     = int.Parse(attrs["chapter"].Value); 
				string name        = attrs["name"].Value; 
				string description = xmlDescriptionNode.InnerText;

				// The pattern is the regex tab escape and removes every tab, so "\t\tText" becomes
				// "Text". Line breaks are kept.
				description = Regex.Replace(description, "\\t", string.Empty);
				name        = Regex.Replace(name, "\\t", string.Empty);

				ChapterDescription desc = new ChapterDescription();
				desc.chapter     = chapter;
				desc.name        = name;
				desc.description = description;
				chapterDescriptions.Add(chapter, desc);
			}
		}
		
		Dictionary.chapterDescriptions = chapterDescriptions;
	}

	/// <summary>
	/// Загрузить элементы в магазине.
	/// </summary>
	/// <param name="lang">Язык.</param>
	private void loadShopItems(string lang)
	{
		//открыть словарь
		TextAsset dict = Resources.Load<TextAsset>("dictionaries/" + lang + "/shop_items");

		//открыть xml
		XmlDocument shop = new XmlDocument();
		shop.LoadXml(dict.text);
		
		// Descriptions are keyed by the string key attribute, and prices by the numeric id
		// attribute.
		Dictionary<string, ShopItemDescription> shopDescriptions  = new Dictionary<string, ShopItemDescription>();
		Dictionary<int, int> prices = new Dictionary<int, int>();

		XmlNodeList xmlItemsNodeList = shop.GetElementsByTagName("items");
		foreach (XmlNode xmlItemsNode in xmlItemsNodeList)
		{
			XmlNodeList xmlItemNodeList = xmlItemsNode.ChildNodes;
			foreach (XmlNode xmlItemNode in xmlItemNodeList)
			{
				XmlAttributeCollection itemAttrs = xmlItemNode.Attributes;
				string itemKey  = itemAttrs["key"].Value;
				int    itemId   = int.Parse(itemAttrs["id"].Value);
				ShopItemDescription description = new ShopItemDescription();

				XmlNodeList xmlFields = xmlItemNode.ChildNodes;
				foreach (XmlNode xmlField in xmlFields)
				{
					// Only caption, description and price children are read; other elements are
					// ignored. A non-numeric price throws FormatException.
					switch (xmlField.Name)
					{
						case "caption": 
						{ 
							description.caption = xmlField.InnerText; 
							description.caption = Regex.Replace(description.caption, "\\t", string.Empty); 
							break;
						}
						case "description": 
						{ 
							description.description = xmlField.InnerText; 
							description.description = Regex.Replace(description.description, "\\t", string.Empty); 
							break;
						}
						case "price": 
						{ 
							description.price = int.Parse(xmlField.InnerText); 
							break;
						}
					}
					// Set once per child with the same value each time, so an item with no child
					// nodes keeps name unset.
					description.name  = itemAttrs["key"].Value;
				}

				shopDescriptions.Add(itemKey, description);
				// A repeated id or key makes Add throw. An item without a price element stores
				// description.price as the object was constructed.
				prices.Add(itemId, description.price);
			}
		}
		
		Dictionary.shopItems  = shopDescriptions;
		Dictionary.shopPrices = prices;
	}

	/// <summary>
	/// Загрузить инфорамации о игре, авторах и об авторских правах.
	/// </summary>
	/// <param name="lang">Язык.</param>
	private void loadAboutContent(string lang)
	{
		//открыть словарь
		TextAsset dict = Resources.Load<TextAsset>("dictionaries/" + lang + "/about");
		
		//открыть xml
		XmlDocument about = new XmlDocument();
		about.LoadXml(dict.text);

		// Every child of an about element becomes one named text block.
		XmlNodeList xmlAboutNodeList = about.GetElementsByTagName("about");
		// Merges into the table already filled from the main-menu About section; a name present in
		// both makes Add below throw.
		Dictionary<string, string> aboutContent = Dictionary.about ?? new Dictionary<string, string>();

		foreach (XmlNode xmlAboutNode in xmlAboutNodeList)
		{
			XmlNodeList xmlAboutElementNodeList = xmlAboutNode.ChildNodes;
			foreach (XmlNode xmlAboutElementNode in xmlAboutElementNodeList)
			{
				XmlAttributeCollection attrs = xmlAboutElementNode.Attributes;
				
				string name = attrs["name"].Value;
				string content = xmlAboutElementNode.InnerText;

				// The order matters: tabs are removed first, then real line breaks, then _NL_
				// becomes a newline, so only the markers survive as breaks. Example:
				// "One\n\t_NL_Two" becomes "One_NL_Two", then "One\nTwo".
				content = Regex.Replace(content, "\\t", string.Empty); 
				content = Regex.Replace(content, "\\n", string.Empty); 
				content = content.Replace("_NL_", "\n");
				aboutContent.Add(name, content);
			}
		}
		
		Dictionary.about = aboutContent;
	}
}

/// <summary>
/// Класс, представляющий описание уровня.
/// </summary>
public class ChapterDescription
{
	/// <summary>
	/// Значение уровня.
	/// </summary>
	public int chapter;
	
	/// <summary>
	/// Название уровня.
	/// </summary>
	public string name;
	
	/// <summary>
	/// Описание уровня.
	/// </summary>
	public string description;
}
