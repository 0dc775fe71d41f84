/*
 * Destroys its object once it leaves a box around the play area, first passing the object to
 * onComplete so the owner learns the shot is gone.
 */
using UnityEngine;

public class BulletRemover : MonoBehaviour {
	public delegate void OnComplete(GameObject gameObj);
	public OnComplete onComplete;

	public object[] onCompleteArgs;
	public Rect rect;

	void Awake()
	{
		float _height = Camera.main.orthographicSize;
		float _width = (_height * Screen.width / Screen.height) + 0.5f;

		// x must stay between rect.x and rect.width and y between rect.y and rect.height; with
		// orthographicSize 5 at 1920x1080 and positionY -3.5 that is ±9.39 and -4.5 to 10.
		rect = new Rect(-_width, Player.positionY - 1f, _width, _height + 5f);
	}
	private void Update()
	{
		Vector3 position = gameObject.transform.position;
		if (position.x < rect.x || position.x > rect.width ||  position.y < rect.y || position.y > rect.height)
		{
			destroy();
		}
	}
	public void destroy ()
	{
		if (onComplete != null)
			onComplete(gameObject);

		Destroy (gameObject);
	}
}
