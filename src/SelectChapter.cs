/*
 * Runs the chapter-select book and its mission grid. leaf pages through chapters and updateBook
 * shows the chapter's text, picture and lock state. The missions page builds one button per
 * mission, unlocks the ones already reached, and sends a start-level event when one is clicked.
 * start runs when the main menu loads or the game resets: it reloads the chapter descriptions and
 * progress, and it resets the current page so the next leaf(0) redraws. Enabling the book can also
 * show an interstitial ad once its cooldown has passed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelectChapter : MainClass
{

    public GameObject chaptersPage;
    public GameObject missionsPage;

    public GameObject missionButton;

    public Text captionText;
    public Text descriptionText;
    public Text chapterNumText;

    public Button playButton;
    public Button prevButton;
    public Button nextButton;

    public Image missionImage;
    public Image lockImage;

    public Sprite[] missionTextures;

    /// <summary>
    /// Filled in Awake with 24 grid slots, and mission i is placed at slot i.
    /// </summary>
    private List<Vector2> _missionButtonPositions;
    private List<GameObject> _missionButtons;
    private Dictionary<int, ChapterDescription> _chapterDescriptions;
    private int _currentChapter;
    private int _chaptersCount;
    private AudioSource _audioSource;

    private int chapters;
    private int[] chaptersProgresses;
    private int[] chaptersMaxMissions;


    void Awake()
    {
        base.Awake();
        _audioSource = GetComponent<AudioSource>();
        _missionButtonPositions = new List<Vector2>();
        _missionButtons = new List<GameObject>();
        // Builds two 3-by-4 grids: the left one at x -480, -320, -160 and the right one at x 130,
        // 290, 450, both on rows y 240, 80, -80, -240. That gives 24 slots, so a chapter can place
        // at most 24 mission buttons.
        int y = 240;
        for (int j = 0; j < 4; j++)
        {
            int x = -480;
            for (int i = 0; i < 3; i++)
            {

                _missionButtonPositions.Add(new Vector2(x, y));
                x += 160;
            }
            y -= 160;
        }
        y = 240;
        for (int j = 0; j < 4; j++)
        {
            int x = 130;
            for (int i = 0; i < 3; i++)
            {

                _missionButtonPositions.Add(new Vector2(x, y));
                x += 160;
            }
            y -= 160;
        }

        // Both loading the main menu and resetting the game reload the progress and reset the
        // current page.
        DelegateManager.loadMainMenuEvent += start;
        DelegateManager.resetGameEvent += start;
    }

    void OnDestroy()
    {
        DelegateManager.loadMainMenuEvent -= start;
        DelegateManager.resetGameEvent -= start;
    }



    void OnEnable()
    {
        // After start sets _currentChapter to -1, leaf(0) moves to 0 and redraws; in any other
        // case it keeps the page and skips the redraw.
        leaf(0);
        // The timestamp is saved right after showing, so the next ad waits another 15 minutes.
        if (GameAds.initialized && GameAdsTimer.getAdShowed())
        {
            GameAds.instance.show(GameAds.AD_DEFAULT);
            GameAds.instance.setAdShowed();
        }
    }

    void start()
    {
        _chapterDescriptions = Dictionary.chapterDescriptions;
        // -1 differs from every real page, so the next leaf(0) counts as a change and runs
        // updateBook.
        _currentChapter = -1;
        _chaptersCount = _chapterDescriptions.Count;

        chapters = model.chapters;
        chaptersProgresses = model.chaptersProgresses;
        chaptersMaxMissions = model.chaptersMaxMissions;
    }

    public void showChaptersPage()
    {
        SoundPlayer.play(_audioSource);

        // Reloaded here because the model's progress can change while the missions page is open.
        chapters = model.chapters;
        chaptersProgresses = model.chaptersProgresses;
        chaptersMaxMissions = model.chaptersMaxMissions;

        missionsPage.SetActive(false);
        chaptersPage.SetActive(true);

        // The buttons are destroyed so the next showMissionsPage builds a fresh set for whichever
        // chapter is chosen then.
        int count = _missionButtons.Count;
        for (int i = 0; i < count; i++)
        {
            Destroy(_missionButtons[i]);   
        }
        _missionButtons.Clear();
    }

    public void showMissionsPage()
    {
        SoundPlayer.play(_audioSource);
        missionsPage.SetActive(true);
        chaptersPage.SetActive(false);
        generateMissions();
    }

    public void leaf(int step)
    {
        SoundPlayer.play(_audioSource);
        // Results below 0 clamp to 0 and results above _chaptersCount clamp to it; on page 0,
        // leaf(-1) stays at 0 and nothing is redrawn.
        int chapter = _currentChapter + step;

        if (chapter < 0) chapter = 0;
        if (chapter > _chaptersCount) chapter = _chaptersCount;

        if (_currentChapter != chapter)
        {
            _currentChapter = chapter;
            updateBook();
        }

    }

    private void updateBook()
    {
        // The number is shown 1-based, so index 0 appears as "1".
        chapterNumText.text = (_currentChapter + 1).ToString();
        prevButton.gameObject.SetActive(_currentChapter != 0);
        // Next is hidden on the last index, _chaptersCount - 1, and Prev is hidden on index 0.
        nextButton.gameObject.SetActive(_currentChapter != _chaptersCount - 1);
        // The description key is the index plus one, so index 0 reads key 1.
        ChapterDescription desc = _chapterDescriptions[_currentChapter + 1];
        // chapters counts the unlocked chapters; with chapters = 2, indices 0 and 1 are unlocked
        // and index 2 shows the lock.
        bool unlocked = chapters > _currentChapter;
        lockImage.enabled = !unlocked;
        playButton.gameObject.SetActive(unlocked);

        // A null description leaves the caption, text and picture from the previous chapter on
        // screen.
        if (desc == null) return;
        string name = desc.name;
        string description = desc.description;
        captionText.text = name;
        descriptionText.text = description;
        missionImage.sprite = missionTextures[_currentChapter];
    }

    private void generateMissions()
    {
        // Progress is how many missions are unlocked, and the maximum is how many buttons are
        // drawn.
        generateMissionButtons(chaptersProgresses[_currentChapter], chaptersMaxMissions[_currentChapter]);
    }

    private void generateMissionButtons(int count, int maxCount)
    {
        for (int i = 0; i < maxCount; i++)
        {
            GameObject button = Instantiate(missionButton);
            // The parent's transform distorts the copy, so its local position and scale are set
            // again on the next lines.
            button.transform.SetParent(missionsPage.transform);
            button.transform.localPosition = _missionButtonPositions[i];
            button.transform.localScale = new Vector3(1f, 1f, 1f);
            button.GetComponentInChildren<Text>().text = (i + 1).ToString();

            // With progress 3 and maximum 10, missions 1 to 3 are clickable and 4 to 10 are drawn
            // but stay locked.
            if (i < count)
            {
                MissionInfo buttonInfo = button.GetComponent<MissionInfo>();
                buttonInfo.mission = i + 1;
                buttonInfo.unLocking();
                // The subscription is removed along with the button when showChaptersPage destroys
                // it.
                buttonInfo.onClickEvent += play;
            }

            _missionButtons.Add(button);
        }
    }

    public void play(int mission)
    {
        SoundPlayer.play(_audioSource);
        // The chapter is sent 1-based, while mission already arrives 1-based from the button.
        DelegateManager.dispatchStartLevelEvent(_currentChapter + 1, mission);
    }
}
