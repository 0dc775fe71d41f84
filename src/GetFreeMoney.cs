using UnityEngine;

/// <summary>
/// Кнопка, на которую надо нажать, чтобы показать рекламу.
/// </summary>
public class GetFreeMoney : MonoBehaviour
{
	/// <summary>
	/// Была ли выполнена инициализация.
	/// </summary>
	private bool _isInited;

	void Start()
	{
		// Subscribed in Start, so GameAds.instance must exist by then; OnDestroy also needs it.
		GameAds.instance.adShowedEvent += showedEvent;
	}

	void OnDestroy()
	{
		GameAds.instance.adShowedEvent -= showedEvent;
	}

	/// <summary>
	/// Изменить состояние кнопки.
	/// </summary>
	public void show()
	{
		// Shown only when ads are initialized and the free-money timer allows it.
		gameObject.SetActive(GameAds.initialized && GameAdsTimer.getIsFreeMoney());
	}
	
	private void showedEvent(int id)
	{
		// Only ad id 1, which getFreeMoney requests, grants the reward.
		if (id == 1)
		{
			GameAds.instance.setFreeMoney();
			// The 500 coins are saved at once, before the panel update, so the reward survives a
			// quit.
			GameModel.Instance.money += 500;
			GameModel.Instance.save();
			DelegateManager.dispatchUpdateStatePanelEvent();
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Получить халяву.
	/// </summary>
	public void getFreeMoney()
	{
		GameAds.instance.show(1);
	}
}
