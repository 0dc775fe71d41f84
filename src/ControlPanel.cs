/*
 * Gives other code show and hide switches for the in-game control panel, game menu, attack button
 * and message panel. It draws the life and energy bars by scaling their images horizontally. It
 * stays subscribed to DelegateManager.dictionaryLoaded while alive.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlPanel : MonoBehaviour
{
	public GameObject 	controlPanel;
	public GameObject 	gameMenu;

	public Image 		lifeIndicator;
	public Image 		energyIndicator;

	public GameObject 	messagePanel;

	public Button 		buttonAttack;

	private void Awake()
	{
		buttonAttack = buttonAttack.GetComponent<Button>();

		DelegateManager.dictionaryLoaded += localize;
	}

	private void OnDestroy()
	{
		DelegateManager.dictionaryLoaded -= localize;
	}

	private void localize()
	{}
	
	public void showControlPanel()
	{
		controlPanel.SetActive( true );
	}
	
	public void hideControlPanel()
	{
		controlPanel.SetActive( false );
	}

	public void showGameMenu()
	{
		gameMenu.SetActive( true );
		// The menu's own AudioSource starts with it and stops in hideGameMenu.
		gameMenu.GetComponent<AudioSource>().Play();
	}
	
	public void hideGameMenu()
	{
		gameMenu.SetActive( false );
		gameMenu.GetComponent<AudioSource>().Stop();
	}
	
	public void setAttackVisible( bool visible )
	{
		buttonAttack.gameObject.SetActive( visible );
	}

	public void updateLife( float value )
	{
		// value is used as the x scale: 1 is a full bar and 0.5 is half.
		lifeIndicator.transform.localScale = new Vector2( value, 1 );
	}
	
	public void updateEnergy( float value )
	{
		energyIndicator.transform.localScale = new Vector2( value, 1 );
	}

	public void setMessageActive( bool active )
	{
		messagePanel.SetActive( active );
	}

	public void setMessagetext( string text )
	{
	}
}
