using UnityEngine;

public class Enemy : MonoBehaviour
{
	// Идентификаторы врагов: индексы в EnemyGenerator.enemies.
	public const int ASSIS_2 = 0, FISA_2 = 1, PATTA = 2, GARSA_2 = 3, TXAMON_2 = 4, TUTIL_2 = 5, NEDIA = 6, ZIRAB_2 = 7;
	public const int PAWTA = 8, KARAMILLA_1 = 9, KARAMILLA_2 = 10, KAWTIL = 11, KAUTIL = 12, TIWTIL = 13, TXAWTIL = 14;
	public const int ADELEN = 15, ASSIS = 16, KANUDA = 17, GARSA = 18, FISA = 19, NADIA = 20, TUTIL = 21, ZIRAB = 22;
	public const int OZORA = 23, FORCUS = 24, URZ = 25, NONNA = 26, TXAMON = 27, VOLG = 29, EMIL = 30, NONNA_2 = 31;
	public const int TIWTIL_SMART = 32, TXAWTIL_SMART = 33, TOP = 34, QUEN = 35, TOP_2 = 36, BOAK = 38, BOAK_BG = 39;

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
