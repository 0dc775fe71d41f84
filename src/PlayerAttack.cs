/*
 * Runs the aim and fire loop: a press records a screen point, a drag of 40 pixels or more draws a
 * coloured predicted path and tilts the head, and release launches the current bullet prefab with
 * the drag as force. Every frame it also scans the candies, passes their colours to PlayerHolder
 * and may replace the current and next bullets so they match a colour present. PlayerHolder owns
 * the queue; _currentBullet and _nextBullet are copies read back after each change and shown as
 * indicator objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerAttack : MonoBehaviour {

	public static int BULLET_BLUE;
	public static int BULLET_RED = 1;
	public static int BULLET_GREEN = 2;
	public static int BULLET_YELLOW = 3;
	public static int BULLET_PURPLE = 4;
	public static int BULLET_GRENADE = 5;
	public static int BULLET_BOMB = 6;

	public GameObject[] bulletObjects;

	public GameObject head;

	private PlayerHolder _holder;
	private bool _mouseDown;
	private bool _onAim;

	private int _currentBullet;
	private int _nextBullet;

	private Vector3 _bulletStartPos;

	private GameObject _currentBulletContainer;
	private GameObject _nextBulletContainer;

	private GameObject _bullet;

	private Player _playerComponent;

	private LineRenderer _lineRenderer;

	private bool _started;


	private float _speed = 1f;
	private bool _onPli;
	private int _verticesCount = 12;

	private float _aspect;


	private List<int> colors;
	private int _minDistanceColor = -1;

	private Vector3 _startPos;
	private Vector3 _endPos;

	private float _headRotation;

	private bool _shoted;

	private GameObject _currentObject;
	private GameObject _nextObject; 
	/// <summary>
	/// Must be called before Update does anything; it scales the drag speed by sensitivity, finds
	/// the two named containers and fills the queue through update.
	/// </summary>
	public void start (float sensitivity)
	{
		colors = new List<int> ();
		_speed *= sensitivity;
		_aspect = (float)Screen.width/Screen.height;
		_started = true;
		_playerComponent = GetComponent<Player> ();
		_mouseDown = false;
		_holder = GetComponent<PlayerHolder> ();
		_currentBulletContainer = GameObject.Find ("CurrentBulletContainer");
		_nextBulletContainer = GameObject.Find ("NextBulletContainer");

		_bulletStartPos = _currentBulletContainer.transform.position;
		_lineRenderer = GetComponentInChildren <LineRenderer>();
		_lineRenderer.sortingLayerName = "PlayerLayer";
		_lineRenderer.transform.position = _bulletStartPos;

		_lineRenderer.SetVertexCount (0);
		update ();
	}
	public void disableMouseDown()
	{
		_mouseDown = false;
	}
	void checkScreenColors ()
	{
		GameObject[] candies = BaseBlock.CANDIES;
		colors = new List<int> ();
		float _minDistance = 3.5f;
		int _minColorId = -1;
		foreach (GameObject brick in candies) {
			if (brick == null)
				continue;

			// Candy colours are one above bullet indexes, so colour 1 becomes index 0; colour 0
			// and anything from 6 up are skipped as not plain colours.
			int color = brick.GetComponent<Candy> ().color - 1;
			if (color == -1 || color >= 5)
				continue;
			colors.Add (color);

			// The nearest candy with a GMath.getDistanceBetween2 value under 3.5 from the launch
			// point sets _minDistanceColor, which updateColor then forces into the next slot.
			float _dist = GMath.getDistanceBetween2 (_bulletStartPos, brick.transform.position);
			if (_dist < _minDistance) {
				_minDistance = _dist;
				_minColorId = color;
			}
		}

		_minDistanceColor = _minColorId;

		// An empty list becomes null, which updateColor reads as no colour restriction.
		if (colors.Count == 0)
			colors = null;
		
		_holder.updateBulletTypes (colors);

		updateColor ();

	}
	void Update ()
	{
		if (Time.timeScale == 0) {
			_mouseDown = false;
			return;
		}
		if (!_started)
			return;

		// This runs every frame, so the indicators are rebuilt every frame while a plain colour is
		// loaded.
		checkScreenColors ();

		if (Input.GetMouseButtonDown (0))
			mouseDown ();
		
		if (Input.GetMouseButtonUp (0))
			onMouseUp ();

		foreach (Touch touch in Input.touches) {
			if(touch.phase == TouchPhase.Began)
				mouseDown();
			
			if(touch.phase == TouchPhase.Ended)
				onMouseUp();
		}
		
		updateMovement ();

		// Head tilt is clamped to -6..5 degrees and turned toward at 10 degrees per second.
		if (_headRotation > 5f)
			_headRotation = 5;
		
		if (_headRotation < -6f)
			_headRotation = -6;
		
		head.transform.rotation = Quaternion.RotateTowards (head.transform.rotation, Quaternion.Euler (0, 0, _headRotation), Time.deltaTime*10);
	}
	void OnDestroy ()
	{
		Destroy (_bullet);
	}
	void mouseDown ()
	{
		if(Time.timeScale == 0 || _mouseDown)
			return;

		_onAim = true;
		_startPos = Input.mousePosition;
		_mouseDown = true;
	}
	void updateMovement ()
	{
		Vector3 endPos = Input.mousePosition;

		// Drags under 40 pixels are ignored, so a tap never draws a path or changes _endPos.
		if (!_onAim || !_mouseDown || Vector3.Distance(endPos, _startPos) < 40) 
			return;

		_lineRenderer.SetVertexCount(_verticesCount);
		setLineColor ();
		// _endPos is both the drawn path's start velocity and the launch force; a 200 by 100 pixel
		// drag at sensitivity 1 and 16:9 gives about (355.6, 177.8).
		_endPos = (endPos - _startPos)*_speed*_aspect;
		drawTraject (_endPos);

		_headRotation = GMath.getAngleDeg (_endPos)/20;
	}
	void setLineColor ()
	{
		UnityEngine.Color lineColor = UnityEngine.Color.white;
		// The switch compares _currentBullet + 1 with the Color constants, the same shift as candy
		// colours; values matching no case keep white, and alpha 0.5 makes the path half
		// transparent.
		switch (_currentBullet + 1) {
		case Color.RED:
			lineColor = UnityEngine.Color.red;
			break;
		case Color.BLUE:
			lineColor = UnityEngine.Color.blue;
			break;
		case Color.GREEN:
			lineColor = UnityEngine.Color.green;
			break;
		case Color.YELLOW:
			lineColor = UnityEngine.Color.yellow;
			break;
		case Color.PURPLE:
			lineColor = UnityEngine.Color.magenta;
			break;
		}

		lineColor.a = 0.5f;
		_lineRenderer.SetColors (lineColor, lineColor);
	}
	void onMouseUp ()
	{
		_headRotation = 0f;
		_lineRenderer.SetVertexCount(0);
		_onAim = false;

		// A release while the launch animation runs ends the press and fires nothing, so one piece
		// is fired per press.
		if (!_mouseDown || _onPli) {
			_mouseDown = false;
			return;
		}

		_mouseDown = false;

		if(Vector3.Distance(Input.mousePosition, _startPos) < 40)
			return;		

		if(_currentBullet != -1)
		{
			_onPli = true;

			_bullet = Instantiate (bulletObjects[_currentBullet], _bulletStartPos, Quaternion.identity);
			Rigidbody2D body = _bullet.GetComponent<Rigidbody2D> ();
			body.gravityScale = 1*0.455f;
			body.AddForce (_endPos);

			BulletRemover _remover = _bullet.GetComponent <BulletRemover> ();
			// BulletRemover calls back here when it removes the bullet off screen; removal by the
			// 10-second timer below does not go through it.
			_remover.onComplete = onBulletFlyComplete;

			_playerComponent.pli ();

			Destroy (_currentObject);

			// -1 marks the launch: updateIndicators and updateColor skip while it holds, and
			// endPli 0.4 seconds later clears _onPli and draws the next pair.
			_currentBullet = -1;
			Invoke ("endPli", 0.4f);

			DelegateManager.dispatchEnergyUpdateEvent (0);

			Destroy (_bullet, 10);
		}
	}
	void endPli ()
	{
		_onPli = false;
		generateNext ();
	}
	void onBulletFlyComplete (GameObject gameObj)
	{
		DelegateManager.dispatchEnergyUpdateEvent (-1);
	}
	/// <summary>
	/// Steps velocity by gravity/10/fixedDeltaTime and position by velocity/100/fixedDeltaTime,
	/// placing each point at position/100 from vertex 1 on; the first point outside x -3..20 or y
	/// -5..12 cuts the line to that many vertices.
	/// </summary>
	void drawTraject (Vector2 velocity)
	{
		Vector2 gravity = Physics2D.gravity;
		Vector2 position = _bulletStartPos;

		for (int i = 1; i < _verticesCount; i++) {
			Vector2 _position = position/100;

			if (_position.x > 20 || _position.x < -3 || _position.y > 12 || _position.y < -5f) {
				_lineRenderer.SetVertexCount (i);
				return;
			}

			_lineRenderer.SetPosition (i, _position);

			velocity += gravity/10/Time.fixedDeltaTime;
			position += velocity/100/Time.fixedDeltaTime;
		}
	}
	void generateNext ()
	{
		_holder.next ();
		_currentBullet = _holder.getCurrentBullet ();
		_nextBullet = _holder.getNextBullet ();

		updateIndicators ();
	}
	/// <summary>
	/// The given bullet becomes current and the old current moves to next; during a launch that old
	/// value is -1.
	/// </summary>
	public void setCurrentBullet (int bullet)
	{
		_holder.setCurrentBullet (bullet);
		_holder.setNextBullet (_currentBullet);

		_currentBullet = _holder.getCurrentBullet ();
		_nextBullet = _holder.getNextBullet ();
		updateIndicators ();
	}
	public void updateColor ()
	{

		// Bombs and palette, indexes 5 and up, are left alone because they match any colour; -1,
		// the launch before endPli, is no colour.
		if (_currentBullet != -1 && _currentBullet < 5) {
			if (colors != null) {
				if (colors.IndexOf (_currentBullet) == -1) {
					generateNext ();
					// generateNext has already advanced the queue, and the next slot is then
					// regenerated as well.
					_nextBullet = _holder.generateAndGetNextBullet ();
				}

				if (_nextBullet < 5) {
					if (colors.IndexOf (_nextBullet) == -1) {
						_nextBullet = _holder.generateAndGetNextBullet ();
					}

					if (_minDistanceColor != -1) {
						_holder.setNextBullet (_minDistanceColor);
						_nextBullet = _minDistanceColor;

						_minDistanceColor = -1;
					}
				}
			}
			updateIndicators ();
		}

	}
	void updateIndicators ()
	{
		if (_onPli)
			return;

		Destroy (_currentObject);
		Destroy (_nextObject);

		if (_currentBullet == -1)
			return;		
		
		// Indicators are fresh prefab copies under the containers, the next one at 0.6 scale and
		// sorting order 11 over the current one's 1.
		_currentObject = Instantiate (bulletObjects [_currentBullet]);
		_currentObject.transform.parent = _currentBulletContainer.transform;
		_currentObject.transform.localPosition = new Vector3 (0, 0);
		_currentObject.GetComponentInChildren<SpriteRenderer> ().sortingOrder = 1;
		_currentObject.GetComponent<CircleCollider2D> ().offset = new Vector2 (-15, -5);

		if (_nextBullet == -1)
			return;
		
		_nextObject = Instantiate (bulletObjects [_nextBullet]);
		_nextObject.transform.parent = _nextBulletContainer.transform;
		_nextObject.transform.localPosition = new Vector3 (0, 0,0);
		_nextObject.transform.localScale = new Vector3 (0.6f, 0.6f);
		_nextObject.GetComponentInChildren<SpriteRenderer> ().sortingOrder = 11;
		_nextObject.GetComponent<CircleCollider2D> ().offset = new Vector2 (-15, -5);

	}
	void update ()
	{
		_holder.clear ();
		generateNext ();

		DelegateManager.dispatchEnergyUpdateEvent (0);
	}
	void switchBullets ()
	{
		_holder.switchBullets ();
		_currentBullet = _holder.getCurrentBullet ();
		_nextBullet = _holder.getNextBullet ();
		updateIndicators ();
	}
}
