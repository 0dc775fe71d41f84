/*
 * Switches between the main menu's panels: each show method turns its own panel on and the others
 * off, and plays the click sound. Awake subscribes to DelegateManager's sound, start-level and
 * load-main-menu events, and OnDestroy removes the same handlers. Starting a level stores the
 * chapter and mission in ApplicationModel's statics and then asks for scene 1, whose loading the
 * Loading overlay handles.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Класс обработчик управления главным меню
/// </summary>
public class MainMenuScript : MainClass
{
    /// <summary>
    /// суперобьект главного меню      
    /// </summary>
    public GameObject mainMenu;

    /// <summary>
    /// Суперобьект меню выбора уровня
    /// </summary>
    public GameObject chapterSelect;

    /// <summary>
    /// Суперобьект магазина
    /// </summary>
    public GameObject shop;

    /// <summary>
    /// Суперобьект помощи
    /// </summary>
    public GameObject help;

    /// <summary>
    /// Суперобьект настроек
    /// </summary>
    public GameObject settings;

    /// <summary>
    /// Суперобьект панели статистики игрока
    /// </summary>
    public GameObject statePanel;

    /// <summary>
    /// Its text is set to the Continue or Start caption each time the main menu is shown.
    /// </summary>
    public Text startButtonCaption;
    public GameObject soundOnButton;
    public GameObject soundOffButton;

    /// <summary>
    /// Found among the children in Awake and told to show every time the main menu opens.
    /// </summary>
    private GetFreeMoney _getFreeMoney;
    private AudioSource _audioSource;

    void Awake()
    {
        // Unity calls only this Awake, so MainClass's Awake runs only because of this explicit
        // call.
        base.Awake();
        _getFreeMoney = GetComponentInChildren <GetFreeMoney>();
        _audioSource = GetComponent<AudioSource>();
        
        DelegateManager.soundOnEvent += soundOn;
        DelegateManager.soundOffEvent += soundOff;
        DelegateManager.startLevelEvent += startLevel;
        DelegateManager.loadMainMenuEvent += showMainMenu;
    }

    /// <summary>
    /// Static events would otherwise keep pointing at this destroyed menu after its scene unloads.
    /// </summary>
    void OnDestroy()
    {
        DelegateManager.soundOnEvent -= soundOn;
        DelegateManager.soundOffEvent -= soundOff;
        DelegateManager.startLevelEvent -= startLevel;
        DelegateManager.loadMainMenuEvent -= showMainMenu;
    }

    /**
     * Главное меню
     */
    public void showMainMenu()
    {
        // isStarted picks the Continue caption key and otherwise the Start one.
        startButtonCaption.text = model.isStarted ? ControlPanelKeys.BUTTON_CONTINUE_CAPTION : ControlPanelKeys.BUTTON_START_CAPTION;
        // The state panel is switched on here only; the other show methods leave it as it is.
        statePanel.SetActive(true);
        mainMenu.SetActive(true);
        chapterSelect.SetActive(false);
        shop.SetActive(false);
        help.SetActive(false);
        settings.SetActive(false);
        // The free-money offer is refreshed every time the main menu is opened.
        _getFreeMoney.show();
    }

    /**
     * Меню выбора уровня
     */
    public void showChapterSelect()
    {
        // The click sound plays before the panels change.
        SoundPlayer.play(_audioSource);
        mainMenu.SetActive(false);
        chapterSelect.SetActive(true);
        shop.SetActive(false);
        help.SetActive(false);
        settings.SetActive(false);
    }

    /**
    * Магазин
    */
    public void showShop()
    {
        SoundPlayer.play(_audioSource);
        mainMenu.SetActive(false);
        chapterSelect.SetActive(false);
        shop.SetActive(true);
        help.SetActive(false);
        settings.SetActive(false);
    }

    /**
     * Помощь
     */
    public void showHelp()
    {
        SoundPlayer.play(_audioSource);
        mainMenu.SetActive(false);
        chapterSelect.SetActive(false);
        shop.SetActive(false);
        help.SetActive(true);
    }

    /**
     * Настроки
     */
    public void showSettings()
    {
        SoundPlayer.play(_audioSource);
        mainMenu.SetActive(false);
        chapterSelect.SetActive(false);
        shop.SetActive(false);
        help.SetActive(false);
        settings.SetActive(true);
    }

    /// <summary>
    /// Both numbers are 1-based: SelectChapter sends its 0-based chapter plus one, and mission
    /// buttons carry i + 1.
    /// </summary>
    public void startLevel(int chapter, int mission)
    {
        SoundPlayer.play(_audioSource);
        ApplicationModel.chapter = chapter;
        ApplicationModel.mission = mission;
        // 1 is the build index of the scene to load, and Loading picks this request up through
        // DelegateManager.
        DelegateManager.dispatchLoadSceneEvent(1);
    }

    /// <summary>
    /// While sound is on, the off button is shown, since that is the button that switches it off
    /// next.
    /// </summary>
    public void soundOn()
    {
        soundOnButton.SetActive(false);
        soundOffButton.SetActive(true);
    }

    public void soundOff()
    {
        // The click plays before the buttons swap; soundOn plays none.
        SoundPlayer.play(_audioSource);
        soundOnButton.SetActive(true);
        soundOffButton.SetActive(false);
    }

    public void openLink(string link)
    {
        // Null links and links of 5 characters or fewer are ignored, so "http:" does not open
        // anything.
        if (link != null && link.Length > 5)
        {
            Application.OpenURL(link);
        }
    }
}
