using UnityEngine;

/***
 * Класс получения размеров объекта.
 * Из-за устройства редактирования объекта, необходимо получить размер не только родителя, но и детей.
 */

public class GetRectSize : MonoBehaviour {
	//размер родителя
	private Vector2 size;
	//размер ребенка
	private Vector2 childSize;

	private void Awake() {
		SpriteRenderer _renderer = GetComponent<SpriteRenderer>();
		// GetComponentsInChildren also lists this object's own renderer, so that one is passed over.
		SpriteRenderer _childRenderer = System.Array.Find(GetComponentsInChildren<SpriteRenderer>(), r => r != _renderer);

		if (_renderer != null) {
			this.size = _renderer.sprite.rect.size;
			// Dividing pixels by 100 assumes 100 pixels per unit, for example 256px becomes 2.56.
			this.size.x /= 100f;
			this.size.y /= 100f;
		}
		if (_childRenderer != null) {
			this.childSize = _childRenderer.sprite.rect.size;
			this.childSize.x /= 100f;
			this.childSize.y /= 100f;
		}
	}

	//возвращает размер родителя или ребенка
	//если размер родителя = 0; то возвращает размер ребенка
	//приоритет у родителя.
	//используется для большинства объектов
	//где дочерний объект - колпачок, который можно двигать
	public Vector2 getRectSize() {
		// The child size is used only when the parent size is exactly zero.
		return (this.size == Vector2.zero) ? this.childSize : this.size;
	}

	//возвращает размер ребенка
	public Vector2 getRectSizeChild() {
		return this.childSize;
	}

	//возвращает размер родителя
	public Vector2 getRectSizeOnly() {
		return this.size;
	}
}
