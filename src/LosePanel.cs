/*
 * Overrides WinPanel's start to set the restart and exit captions from ControlPanelKeys, then
 * unsubscribes from loadGamePlayEvent so later loads skip it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LosePanel : WinPanel {
	public override void start() {		
        restartButton.GetComponentInChildren<Text>().text = ControlPanelKeys.RESULT_RESTART_CAPTION;		
		exitButton.GetComponentInChildren<Text>().text = ControlPanelKeys.RESULT_EXIT_CAPTION;
        DelegateManager.loadGamePlayEvent -= this.start;
	}
}
