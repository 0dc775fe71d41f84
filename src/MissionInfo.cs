/*
 * Stands for one mission button in the mission grid. It starts locked when it wakes, and
 * SelectChapter sets its mission number, unlocks it and subscribes to it for missions already
 * reached. Clicking an unlocked button raises onClickEvent with that mission number.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class MissionInfo : MonoBehaviour
{

    public Image lockImage;
    public int mission;
    private Button button;

    public delegate void OnClickDelgate(int mission);

    public event OnClickDelgate onClickEvent;

	void Awake ()
	{
	    button = GetComponent<Button>();
	    // Every button starts locked, and a button that is never unlocked stays unclickable.
	    locking();
	}
	
	// Use this for initialization
    void Start()
    {
        // The handler reads mission only when clicked, so a number set after Instantiate is the
        // one that gets sent.
        button.onClick.AddListener(delegate
        {
            if (onClickEvent != null)
            {
                onClickEvent(mission);
            }
        });
    }

    public void locking()
    {
        lockImage.enabled = true;
        // A disabled Button does not react to input, so its onClick never fires while the button
        // is locked.
        button.enabled = false;
    }

    public void unLocking()
    {
        lockImage.enabled = false;
        button.enabled = true;
    }
}
