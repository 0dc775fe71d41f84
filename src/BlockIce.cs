/*
 * Switches a sprite renderer between the ice sprite and no sprite.
 */
using UnityEngine;

public class BlockIce : MonoBehaviour {
	[SerializeField] private Sprite _ice;
	[SerializeField] private SpriteRenderer _renderer;

	public BlockIce() {
	}

	public void show() {
		_renderer.sprite = _ice;
	}

	public void hide() {
		_renderer.sprite = null;
	}
}
