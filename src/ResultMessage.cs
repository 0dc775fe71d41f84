/*
 * Shows a result text with a continue button. Awake subscribes start to loadGamePlayEvent, and
 * start sets the caption, hides the object and unsubscribes, so it runs once. OnDestroy also
 * unsubscribes, which covers an object destroyed before start ran; removing an absent handler does
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultMessage : MonoBehaviour {		
    [SerializeField]
    private Text _text;
    
    [SerializeField]
    private Text _textButtonCaption;
		
	public static string MESSAGE_RUN_AWAY = "message_run_away"; 
	public static string MESSAGE_RUN_AWAY_KARAMILLA = "message_run_away_karamilla"; 
	public static string MESSAGE_RUN_AWAY_KEY = "message_run_away_key"; 
	public static string MESSAGE_RUN_AWAY_KARAMILLA_KEY = "message_run_away_karamilla_key"; 
	public static string MESSAGE_END_GAME = "message_end_game";	
	public static string MESSAGE_END_GAME_KEY = "message_end_game_key";		

	void Awake() {
		DelegateManager.loadGamePlayEvent += this.start;
	}

	void OnDestroy() {
		DelegateManager.loadGamePlayEvent -= this.start;
	}

	public virtual void start() {				
        _textButtonCaption.text = ControlPanelKeys.BUTTON_CONTINUE_CAPTION;
		hide();
		DelegateManager.loadGamePlayEvent -= this.start;
	}
		
	/// <summary>
	/// Activates the object before setting the text, so the message appears even if start had
	/// hidden it.
	/// </summary>
	public void showText(string text) {
		gameObject.SetActive(true);		
        _text.text = text;
	}

	public void hide() {
		gameObject.SetActive(false);				
	}
}
