using UnityEngine;

/// <summary>
/// Shows one hint at a time from the serialized list and raises clickedEvent with that hint's index
/// on each mouse-up or finished touch.
/// </summary>
public class Hint : MonoBehaviour
{

    public delegate void OnClicked(int num);
    public event OnClicked clickedEvent;

    [SerializeField] private GameObject[] _hints;

    private GameObject _activeHint;
    private int _showedHint;

    // Use this for initialization
    void Start ()
	{
	    hideAll();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // While paused or with no hint shown, taps are ignored; -1 is the "nothing shown" marker
        // set by hideHint and hideAll.
        if (Time.timeScale == 0 || _showedHint == -1) return;

        if (Input.GetMouseButtonUp(0))
        {
            click();
        }

        // A single tap can also raise a mouse-up on devices that emulate the mouse; that tap is
        // not reported again.
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Ended && !Input.GetMouseButtonUp(0))
            {
                click();
            }
        }
    }

    private void click()
    {
        if (clickedEvent != null)
        {
            clickedEvent(_showedHint);
        }
    }

    public void showHint(int num)
    {
        // num must be a valid index into _hints; a previously active hint is not hidden here.
        _activeHint = _hints[num];
        _activeHint.SetActive(true);
        _showedHint = num;
    }

    public void hideHint(int num)
    {
        _showedHint = -1;
        if (_activeHint == null) return;

        _activeHint.SetActive(false);
        _activeHint = null;
    }

    public void hideAll()
    {
        _showedHint = -1;
        _activeHint = null;
        foreach (GameObject hint in _hints)
        {
            hint.SetActive(false);
        }
    }
}
