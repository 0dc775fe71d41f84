using UnityEngine;

public class Enemy : MonoBehaviour
{
	public delegate void DiedDelegate();
	
	public event DiedDelegate diedEvent;

	public float              damage;
	public float              lifeDefault;
	public int                score;
	public int                id;
	public float              offsetX = 4;
	public bool               dieable = true;
	public bool               current = true;

	private float             _life;
	private EnemyLifeIndicator _lifeIndicator;
	private Animator          _animator;
	
	public float life
	{
		get
		{
			return _life;
		}
		set
		{
			_life = value;

			// Indicator gets the life fraction; lifeDefault of 0 gives an infinite or NaN
			// fraction.
			if( _lifeIndicator != null )
				_lifeIndicator.setLife( _life / lifeDefault );
		}
	}
	
	private void Awake()
	{
		_animator = gameObject.GetComponent<Animator>();
		_lifeIndicator = gameObject.GetComponent<EnemyLifeIndicator>();

		// Runs in Awake, so Camera.main and a GetRectSize component must already exist.
		setPosition();

		if( _lifeIndicator != null  )
			_lifeIndicator.init();
	}

	private void OnDestroy()
	{
		if( diedEvent != null )
			diedEvent();
	}
	
	private void setPosition()
	{
		float cameraSizeY = Camera.main.orthographicSize;
		// Right screen edge in world units, the orthographic half-height times the aspect ratio.
		float x = cameraSizeY * Screen.width / Screen.height;

		var vec = gameObject.GetComponent<GetRectSize>().getRectSize();
		
		// The right edge of the enemy's rect lines up with the right screen edge, at the player's
		// height.
		transform.position = new Vector3( x - vec.x * 0.5f, Player.positionY );
	}

	public void idle()
	{
		if( _animator != null )
			_animator.Play( "Idle" );
	}
	
	public void move()
	{
		if( _animator != null )
			_animator.Play( "Move" );
	}
}
