/*
 * Places the player at the left screen edge, toggles the item menu when a press lands on an object
 * tagged "Player", and forwards animation and bullet-type requests to its Animator and
 * PlayerAttack.
 */
using UnityEngine;

public class Player : MainClass {
	public static float positionY = -3.5f;

	public ItemMenu itemMenu;

	public float life;
	public int stamina;
	public float damage;

	public float energy;

	public int bulletsDamage;
	public int lifeDefault;
	public int staminaDefault;
	public int damageDefault;
	public int energyMax;

	private Animator _playerAnimator;


	private bool _mouseDown;

	private PlayerAttack _playerAttack;
	void Awake () 
	{
		base.Awake ();
		_mouseDown = false;
		_playerAnimator = GetComponent<Animator> ();
		_playerAttack = GetComponent<PlayerAttack>();

		setPosition ();
	}

	void Update () {
		if(Time.timeScale == 0)
			return;
		
		if(Input.GetMouseButtonDown(0))
			onMouseDown();

		if (Input.GetMouseButtonUp(0))
			onMouseUp ();

		// Touches are handled as well as the mouse; since a touch can also raise mouse events, the
		// _mouseDown flag makes a second down in the same press return early.
		foreach (Touch touch in Input.touches) {
			if(touch.phase == TouchPhase.Began)
				onMouseDown();
			if(touch.phase == TouchPhase.Ended)
				onMouseUp();
		}
	}
	void onMouseDown()
	{
		if (_mouseDown)
			return;
		
		_mouseDown = true;

		// The point comes from Input.mousePosition even for touches, and a zero-direction raycast
		// reports the collider under it.
		Vector3 touchPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		RaycastHit2D hit = Physics2D.Raycast( touchPos, Vector2.zero);
		if (hit.collider != null &&hit.collider.tag == "Player")
			itemMenu.switching ();
	}
	void onMouseUp ()
	{
		_mouseDown = false;
	}
	void setPosition ()
	{
		float _height = Camera.main.orthographicSize;
		float _width = (_height * Screen.width / Screen.height);

		// Unlike the bullet bounds, no half-unit margin is added, so with size 5 at 16:9 the
		// player sits at x -8.89.
		transform.position = new Vector3 (-_width, positionY);
	}
	public void fullLife()
	{
		life = lifeDefault;
	}
	public void fullEnergy()
	{
		energy = energyMax;
	}
	public void idle()
	{
		_playerAnimator.Play ("Idle");
	}
	public void pli()
	{
		_playerAnimator.Play ("Pli");
	}
	public void attack()
	{
		_playerAnimator.Play ("Attack");
	}
	public void move()
	{
		_playerAnimator.Play ("Move");
	}
	public void die()
	{
		_playerAnimator.Play ("Die");
	}
	public void setBullet (int bullet)
	{
		// Equipment ids other than these three leave the bullet unchanged.
		switch (bullet) {
		case Equipments.BulletBombSmall:
			_playerAttack.setCurrentBullet (PlayerBullets.BOMB_SMALL);
			break;
		case Equipments.BulletMagnet:
			_playerAttack.setCurrentBullet (PlayerBullets.BOMB_CHAIN);
			break;
		case Equipments.BulletPalitra:
			_playerAttack.setCurrentBullet (PlayerBullets.PALITRA);
			break;
		}
	}
}
