/*
 * Builds and scrolls a looping background strip. create instantiates five copies of a chapter's
 * background prefab side by side inside a new container, asks each copy to generate its
 * decorations, and adds a clouds object for early chapters. Update slides the container left and
 * wraps tiles that leave the view to the far end. Scrolling starts stopped: resume must follow
 * create, and clear tears everything down.
 */
using UnityEngine;

public class BackgroundManager : MonoBehaviour
{
	public float 	moveSpeed;
	
	public GameObject[] 	_images;
	public GameObject 		_clouds;
	public GameObject 		_container;

	private int 	_imageCount;
	private float 	_imageWidth;
	private float 	_posX;
	private float 	_posY;
	private bool 	_stopped;


	private void Awake()
	{
		_stopped = true;
	}
	
	public void create( int chapter, int mission )
	{
		// Chapter 2 mission 1 uses chapter 1's art, and chapter 8 uses chapter 7's. The remapped
		// value also decides whether clouds are added below.
		chapter = ( chapter == 2 && mission == 1 ) ? 1 : chapter;
		chapter = ( chapter == 8 ) ? 7 : chapter;
		
		_container = new GameObject();
		_container.name = "background_container";
		_container.transform.parent = gameObject.transform.parent;

		var loaded = Resources.Load<GameObject>( "images/backgrounds/" + chapter + "/Background_1" );

		_posY = Camera.main.orthographicSize;
		// _posX is half the visible width. _posY only serves this calculation and is then reset to
		// 0, the height of every tile.
		_posX = _posY * Screen.width / Screen.height;

		_imageWidth = 19.2f;

		_posY = 0;
		_imageCount = 0;

		var posX = -_posX;
		_images = new GameObject[7];

		int count = 5;
		for( int i = 0; i < count; ++i )
		{
			var image = GameObject.Instantiate( loaded );
			var background = image.GetComponent<Background>();
			
			background.generateObjects();
			
			image.transform.position = new Vector3( posX + _imageWidth * i, _posY );
			image.transform.parent = _container.transform;
			
			_images[_imageCount++] = image;
		}

		// Only five of the seven slots are filled. The two null slots are the value handed to
		// Converter.removeValueFromArray.
		_images = Converter.removeValueFromArray( _images, null );
		
		if( chapter < 6 )
		{
			_clouds = GameObject.Instantiate( Resources.Load<GameObject>( "images/backgrounds/1/Clouds" ) );

			var comp = _clouds.GetComponent<BackgroundClouds>();
			comp.parent = gameObject.transform.parent;
			comp.cloudsCount = Random.Range( 6, 10 );
		}
	}

	private void Update()
	{
		if( _stopped || Time.timeScale == 0f || moveSpeed == 0 ) return;
		
		Vector3 pos = new Vector3( _container.transform.position.x - Time.deltaTime * moveSpeed, 0f );
		_container.transform.position = pos;

		for( int i = 0; i < _imageCount; ++i )
		{
			Transform trans = _images[i].transform;
			Vector3 tilePos = new Vector3( trans.position.x, _posY );
			
			// With _posX at 8.89, a tile wraps once its x reaches -28.09 and jumps 96 units ahead,
			// behind the last tile.
			if( tilePos.x <= -_imageWidth - _posX )
			{
				tilePos.x += _imageWidth * _imageCount;
			}
			
			trans.position = tilePos;
		}
	}

	public void pause()
	{
		_stopped = true;
	}

	public void resume()
	{
		_stopped = false;
	}

	public void clear()
	{
		// Stopping first keeps Update away from the nulled _images. _imageCount keeps its value,
		// so create must run again before resume.
		_stopped = true;
		
		Destroy( _clouds );
		
		for( int i = 0; i < _imageCount; ++i )
		{
			Destroy( _images[i] );
			_images[i] = null;
		}

		_images = null;
		Destroy( _container );
	}
}
