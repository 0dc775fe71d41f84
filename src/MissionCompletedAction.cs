/*
 * Switches between the win and lose result panels. Awake caches their WinPanel and LosePanel
 * components, which init and both show methods then use, so those calls need Awake to have run.
 * Showing a panel activates it before updating its score, and money for a win; hide deactivates
 * both.
 */
using UnityEngine;

public class MissionCompletedAction : MonoBehaviour {	

	public GameObject winPanel;
	public GameObject losePanel;

	WinPanel _winPanel;
	LosePanel _losePanel;

	void Awake() {
		_winPanel = winPanel.GetComponent<WinPanel>();
		_losePanel = losePanel.GetComponent<LosePanel>();
	}

	public void init(float volume) {
		_winPanel.init(volume);
		_losePanel.init(volume);
	}

	public void showWinPanel(int chapter, int mission, int score, int money) {
		winPanel.SetActive(true);	
		_winPanel.updateScore(score);
		_winPanel.updateMoney(money);
	}

	public void showLosePanel(int chapter, int mission, int score) {
		losePanel.SetActive(true);			
	    _losePanel.updateScore(score);	
	}    

    public void hide() {
        winPanel.SetActive(false);
        losePanel.SetActive(false);
    }
}
