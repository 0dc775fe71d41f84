using UnityEngine;
using UnityEngine.UI;


public class EnemyLifeIndicator
	: MonoBehaviour
{
	public GameObject indicator;

	private Transform _indicator;


	public void init()
	{
		var obj = Instantiate(indicator);
		obj.transform.parent = gameObject.transform;
		obj.transform.localPosition = Vector2.zero;
		obj.SetActive(true);

		// The bar sits 0.45 units below the owner's origin, which is half of 0.9 and negated.
		float r = 0.9f / 2 * -1;
		obj.transform.localPosition = new Vector2(0, r);
		_indicator = obj.transform.FindChild("Ind");
	}

	public void setLife(float percent)
	{
		// Clamps to 0..1 so the bar never overflows or inverts: 1.5 gives full width and -0.2
		// gives zero width.
		float p = percent > 1 ? 1 : (percent < 0 ? 0 : percent);
		_indicator.localScale = new Vector3(p, 1, 1);
		if (percent <= 0)
		{
			_indicator.parent.gameObject.SetActive(false);
		}
	}
}
