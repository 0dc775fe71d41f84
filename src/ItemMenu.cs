/*
 * Shows a pop-up of item buttons, each visible only while its count from setEquipment is nonzero;
 * clicking one raises itemSelectEvent and spends that item.
 */
using UnityEngine;

public class ItemMenu : MonoBehaviour {

	public delegate void OnItemSelect(int item);
	public static event OnItemSelect itemSelectEvent;

	[SerializeField]
	private GameObject[] _items;

	private bool _showed;
	private int _count{
		get{ return _items.Length;}
	}
	private int[] _equipments;
	void Start () {
		_showed = false;
		// The counts array is created here, so a setEquipment call made before Start finds no
		// array.
		_equipments = new int[_count];
		for (int i = 0; i < _count; i++) {
			_items[i].GetComponent<ItemMenuElement>().elementClickEvent += onClick;
		}

		hide ();
	}
	public void setEquipment(int id, int count)
	{
		_equipments [id] = count;
	}
	public void onClick (int id)
	{
		print ("sadsdasdadasdasdasd");
		// Button 0 maps to Equipments.Angie, 1 to Martin and any other id to Anita; the count then
		// drops to zero, so that button stays hidden on the next show.
		if (itemSelectEvent != null)
			itemSelectEvent (id == 0 ? Equipments.Angie : (id == 1 ? Equipments.Martin : Equipments.Anita));

		_equipments [id] = 0;
		hide ();
	}
	public void switching()
	{
		if (_showed)
			hide ();
		else
			show ();
	}
	public void show ()
	{
		_showed = true;
		for (int i = 0; i < _count; i++) {
			if (_equipments [i] == 0)
				continue;
			_items [i].SetActive (true);
		}
	}
	public void hide ()
	{
		_showed = false;
		for (int i = 0; i < _count; i++) {
			_items [i].SetActive (false);
		}
	}
}
