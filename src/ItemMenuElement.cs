/*
 * Forwards its Button's clicks as elementClickEvent with the id set in the Inspector, which
 * ItemMenu listens for.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemMenuElement : MonoBehaviour {

	public delegate void OnElementClick(int id);
	public event OnElementClick elementClickEvent;

	public int id;
	void Awake () {
		GetComponent<Button>().onClick.AddListener(onElementClick);
	}
	void onElementClick ()
	{
		if (elementClickEvent != null)
			elementClickEvent (id);
	}
}
