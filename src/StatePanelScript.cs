/*
 * Shows the player's money and refreshes it whenever the state panel update or the main menu load
 * is announced. Its add button asks DelegateManager to open the in-app purchase store.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatePanelScript : MonoBehaviour
{
    [SerializeField] private Button _addButton;

    [SerializeField] private Text moneyText;

    void Awake()
    {
        _addButton.onClick.AddListener(showIap);
        DelegateManager.updateStatePanelEvent += update;
        // Showing the main menu also refreshes the money, so the balance is current when the menu
        // comes back.
        DelegateManager.loadMainMenuEvent += update;
    }

    void OnDestroy()
    {
        DelegateManager.updateStatePanelEvent -= update;
        DelegateManager.loadMainMenuEvent -= update;
    }

    void showIap()
    {
        DelegateManager.dispatchShowIapStoreEvent(0);
    }

    void update()
    {
        // This class is not a MainClass, so it reads the money through GameModel.Instance
        // directly.
        moneyText.text = GameModel.Instance.money.ToString();
    }
}
