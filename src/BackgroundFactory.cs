/*
 * Extends the random sprite scatter of Background with prefab props. It runs the base generation
 * first, then instantiates a mixer, a cream and an arm as children of this object, at random x
 * positions within fixed height bands.
 */
using UnityEngine;

public class BackgroundFactory : Background
{
	[SerializeField]
	private GameObject _mixer;
	[SerializeField]
	private GameObject _arm;
	[SerializeField]
	private GameObject _cream;
	[SerializeField]
	private GameObject _kles;
	[SerializeField]
	private GameObject _cup;
	[SerializeField]
	private GameObject _table;
	[SerializeField]
	private GameObject _table2;
	[SerializeField]
	private GameObject _boxes;
	[SerializeField]
	private GameObject _box;

	public override void generateObjects()
	{
		base.generateObjects();

		// variation is fixed at 0, so createMixer runs on every call.
		int variation = 0;
		switch( variation )
		{
			case 0:
				createMixer();
			break;
		}

		createCream();
		createArm();
	}

	private void createArm()
	{
		var _armObj = GameObject.Instantiate( _arm );
		_armObj.transform.parent = gameObject.transform;
		_armObj.transform.localPosition = new Vector2( Random.Range( -6f, 0f ), 4.1f );
	}

	private void createCream()
	{
		var _creamObj = GameObject.Instantiate( _cream );
		_creamObj.transform.parent = gameObject.transform;
		_creamObj.transform.localPosition = new Vector2( Random.Range( 0f, 5f ), 2.8f );
	}

	private void createMixer()
	{
		var _mixObj = GameObject.Instantiate( _mixer );
		_mixObj.transform.parent = gameObject.transform;
		// The y bounds are given high-to-low; the float Random.Range yields a value between -2 and
		// -0.7.
		_mixObj.transform.localPosition = new Vector2( Random.Range( -8f, -1f ), Random.Range( -0.7f, -2 ) );
	}
}
