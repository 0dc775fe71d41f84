/*
 * Creates cloudsCount cloud sprites at random spots near the top of the camera view, each driven
 * leftward by its own MotionTo at a random speed. When a cloud reaches the left edge, its
 * onComplete handler moves it just past the right edge at a new height, so the clouds loop. The
 * clouds are parented to the external parent transform rather than to this object, which is why
 * OnDestroy removes them itself.
 */
using System;
using UnityEngine;

public class BackgroundClouds : MonoBehaviour
{
	public Transform parent;
	public int cloudsCount;
	[SerializeField]
	private float _speedMin;
	[SerializeField]
	private float _speedMax;
	
	[SerializeField]
	private Sprite[] clouds;

	private GameObject[] _clouds;
	private float _posX;

	private void Start()
	{
		float posY = Camera.main.orthographicSize;
		// Half the visible width in world units: orthographicSize 5 on a 1920x1080 screen gives
		// about 8.89.
		_posX = posY * Screen.width / Screen.height;

		int cloudsLength = clouds.Length;
		int i = 0;

		_clouds = new GameObject[cloudsCount];

		for( int k = 0; k < cloudsCount; ++k )
		{
			var _cloud = new GameObject();
			_cloud.name = "cloud_" + k;
			_cloud.transform.parent = parent;
			_cloud.transform.position = new Vector3( UnityEngine.Random.Range( -_posX, _posX ), UnityEngine.Random.Range( posY, posY - 2 ) );
			_cloud.transform.localScale = new Vector3( UnityEngine.Random.Range( 0F, 1F ) > 0.5F ? -1 : 1, 1 );

			var _sr = _cloud.AddComponent<SpriteRenderer>();
			_sr.sprite = clouds[UnityEngine.Random.Range( 0, cloudsLength )];
			_sr.sortingOrder = UnityEngine.Random.Range( 0F, 1F ) > 0.5F ? 4 : 2;

			var _cloudMotion = _cloud.AddComponent<MotionTo>();
			_cloudMotion.speed = UnityEngine.Random.Range( _speedMin, _speedMax );
			_cloudMotion.to = new Vector3( -_posX, _cloud.transform.position.y );
			_cloudMotion.once = false;

			// The lambda captures this iteration's _cloud and _cloudMotion, so each cloud resets
			// only itself. Clearing completed lets the motion run again.
			_cloudMotion.onComplete = ( object[] args ) =>
			{
				_cloudMotion.completed = false;
				_cloud.transform.localPosition = new Vector3( _posX + 3, UnityEngine.Random.Range( posY, posY - 3 ) );
			};

			_clouds[i++] = _cloud;
		}
	}

	private void OnDestroy()
	{
		foreach( GameObject cloud in _clouds )
		{
			Destroy( cloud );
		}

		_clouds = null;
	}
}
