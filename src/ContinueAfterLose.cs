/*
 * Runs the continue-after-losing dialog. Awake wires the buttons and subscribes to store
 * purchases, to refresh the key balance, and to ad completion, to grant a continue. OnDestroy
 * removes both subscriptions. Pressing OK continues at once when the player has keys; otherwise it
 * offers a rewarded ad or opens the store. The owner listens to eventContinue and eventCancel and
 * calls init, show and hide.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContinueAfterLose : MainClass {

	public Button okButton;
	public Button cancelButton;
	public Button showAdButton;
	public Button showIapButton;
	public Button showCancelButton;
	public Text balanceText;
	public GameObject panelBuyAd;
  
	private AudioSource _audioSource;

	public delegate void EventDelegate();

	public event EventDelegate eventContinue;
	public event EventDelegate eventCancel;

	private void Awake(){

    	base.Awake();

		_audioSource = GetComponent<AudioSource>();
		balanceText = balanceText.GetComponent<Text>();

		okButton.onClick.AddListener(okContinue);
		cancelButton.onClick.AddListener(cancelContinue);
		showAdButton.onClick.AddListener(showAd);
		showIapButton.onClick.AddListener(showIap);
		showCancelButton.onClick.AddListener(cancelShow);

		panelBuyAd.SetActive(false);

    	// These publishers outlive the dialog, so OnDestroy must unsubscribe the same handlers.
    	DelegateManager.boughtIapStoreEvent += updateValues;

		GameAds.instance.adShowedEvent += showedEvent;
	}

	private void OnDestroy(){

    	DelegateManager.boughtIapStoreEvent -= updateValues;
		GameAds.instance.adShowedEvent -= showedEvent;
	}

	private void showedEvent(int id){

		// Id 2 is the one passed to GameAds.instance.show by showAd; other ad completions are
		// ignored.
		if(id == 2)
		{
			if(eventContinue != null)
			{
				// The free continue is consumed only when someone listens to eventContinue.
				GameAds.instance.setFreeContinue();
				eventContinue();			
			}
		}
	}

	private void cancelContinue(){

		if(eventCancel != null)
		{
			eventCancel();			
		} 
	}

	private void okContinue(){

		// No keys are deducted in this method.
		int count = model.keys;

		if(count > 0)
		{ 
			if(eventContinue != null)
			{
				eventContinue();			
			}
		} 
		else
		{
			// The ad offer needs all three conditions: a free continue from GameAdsTimer,
			// initialized ads and a ready reward ad.
			if(GameAdsTimer.getIsFreeContinue() && GameAds.initialized && GameAds.instance.checkReady(GameAds.AD_ID_REWARD))
			{
				panelBuyAd.SetActive(true);
			}
			else
			{
				DelegateManager.dispatchShowIapStoreEvent(2);
			}
		}
	}

	private void showAd(){
	
		// The continue itself arrives later, through showedEvent.
		GameAds.instance.show(2);
		panelBuyAd.SetActive(false);
	}

	private void showIap(){
	
		DelegateManager.dispatchShowIapStoreEvent(2);
		panelBuyAd.SetActive(false);		
	}

	private void cancelShow(){
	
		panelBuyAd.SetActive(false);		
	}

	private void updateValues(){
	
		balanceText.text = model.keys.ToString();
	}

	public void init(float volume)
	{
		// _audioSource is set in Awake, so init must come after it.
		_audioSource.volume	= volume;
	}

	public void show()
	{
		updateValues();
		gameObject.SetActive(true);
		panelBuyAd.SetActive(false);
		_audioSource.Play();
	}

	public void hide()
	{
		gameObject.SetActive(false);
		panelBuyAd.SetActive(false);
	}
}
