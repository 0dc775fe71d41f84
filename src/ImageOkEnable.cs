/*
 * Shows a completion mark: enable plays the SetComplete animator state and reveals the image;
 * disable hides it.
 */
using UnityEngine;
using UnityEngine.UI;


public class ImageOkEnable : MonoBehaviour {	
	public Image image;	

	public void enable() {		
		gameObject.GetComponent<Animator>().Play("SetComplete");		
		image.gameObject.SetActive(true);
	}

	public void disable() {		
		image.gameObject.SetActive(false);
	}
}
