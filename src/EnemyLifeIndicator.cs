/*
 * Spawns a copy of the indicator prefab under this object and shows a life fraction by scaling its
 * "Ind" child; init must run before setLife.
 */
using UnityEngine;
using UnityEngine.UI;


public class EnemyLifeIndicator
	: MonoBehaviour
{
	public GameObject indicator;

	private Transform _indicator;


	public void init()
	{
		var instance = Instantiate(indicator);
		instance.transform.parent = gameObject.transform;
		instance.transform.localPosition = Vector2.zero;
		instance.SetActive(true);

		// Places the bar 0.45 units below the parent's origin.
		float r = 0.9f / 2 * -1;
		instance.transform.localPosition = new Vector2(0, r);
		_indicator = instance.transform.FindChild("Ind");
	}

	public void setLife(float percent)
	{
		float p = percent > 1 ? 1 : (percent < 0 ? 0 : percent);
		_indicator.localScale = new Vector3(p, 1, 1);
		if (percent <= 0)
		{
			_indicator.parent.gameObject.SetActive(false);
		}
	}
}
