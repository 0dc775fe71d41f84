/*
 * Describes one enemy: its id, damage, score and life, with a life bar kept in sync through the
 * life property. On Awake it caches its Animator and life indicator and places itself against the
 * right edge of the camera view, at the player's height. diedEvent fires from OnDestroy. idle and
 * move switch animation states when an Animator exists.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
	// Идентификаторы врагов: индексы в EnemyGenerator.enemies, как в EnemyCreator.
	public const int ASSIS_2 = EnemyCreator.CHUPS_GIANT, FISA_2 = EnemyCreator.CAKE_GIANT, PATTA = EnemyCreator.CORN_GIANT, GARSA_2 = EnemyCreator.DESTROYER;
	public const int TXAMON_2 = EnemyCreator.ILLUSIONIST, TUTIL_2 = EnemyCreator.OMOMNOM, NEDIA = EnemyCreator.ICE_GIANT, ZIRAB_2 = EnemyCreator.CHOCOLATE_GIANT;
	public const int PAWTA = EnemyCreator.TETRO_GIANT, KARAMILLA_1 = EnemyCreator.SWEET_TOOTH, KARAMILLA_2 = EnemyCreator.KARAMILLA, KAWTIL = EnemyCreator.FLYER;
	public const int KAUTIL = EnemyCreator.SKELETON, TIWTIL = EnemyCreator.ZOMBIE, TXAWTIL = EnemyCreator.MOUSE, ADELEN = EnemyCreator.IRIS_1;
	public const int ASSIS = EnemyCreator.IRIS_2, KANUDA = EnemyCreator.IRIS_3, GARSA = EnemyCreator.MARSHMELLA, FISA = EnemyCreator.SNAKE;
	public const int NADIA = EnemyCreator.BAGEL, TUTIL = EnemyCreator.MAKARON, ZIRAB = EnemyCreator.STRAWBERRY, OZORA = EnemyCreator.CAKE;
	public const int FORCUS = EnemyCreator.CHUPS, URZ = EnemyCreator.ZEFIR, NONNA = EnemyCreator.SNAIL, TXAMON = EnemyCreator.ICE_CREAM;
	public const int VOLG = EnemyCreator.GRAMOPHONE, EMIL = EnemyCreator.BISCUIT, NONNA_2 = EnemyCreator.POPKORN, TIWTIL_SMART = EnemyCreator.CORN_MINI_1;
	public const int TXAWTIL_SMART = EnemyCreator.CORN_MINI_2, TOP = EnemyCreator.TOWER, QUEN = EnemyCreator.DOOR, TOP_2 = EnemyCreator.CANDY_GUN;
	public const int BOAK = EnemyCreator.CONVEYOR, BOAK_BG = EnemyCreator.CONVEYOR_2;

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
		// Pushes life to the indicator as a fraction of lifeDefault: life 30 with lifeDefault 120
		// shows 0.25, so lifeDefault must be nonzero.
		set
		{
			_life = value;

			if( _lifeIndicator != null )
				_lifeIndicator.setLife( _life / lifeDefault );
		}
	}
	
	private void Awake()
	{
		_animator = gameObject.GetComponent<Animator>();
		_lifeIndicator = gameObject.GetComponent<EnemyLifeIndicator>();

		// Awake runs during instantiation, so the enemy is already placed when the creating code
		// gets it back.
		setPosition();

		if( _lifeIndicator != null  )
			_lifeIndicator.init();
	}

	private void OnDestroy()
	{
		// Unity also calls OnDestroy when the scene unloads, so listeners are notified then too.
		if( diedEvent != null )
			diedEvent();
	}
	
	private void setPosition()
	{
		float cameraSizeY = Camera.main.orthographicSize;
		float x = cameraSizeY * Screen.width / Screen.height;

		// GetRectSize must be on the same object, because its result is used unchecked.
		var rectSize = gameObject.GetComponent<GetRectSize>().getRectSize();
		
		// Subtracting half the width puts the right edge on the screen edge: half-width 8.89 and
		// rect width 4 give x = 6.89.
		transform.position = new Vector3( x - rectSize.x * 0.5f, Player.positionY );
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
