/// <summary>
/// Продолжить игру.
/// </summary>
public class ContinueGame : MainClass
{
	/// <summary>
	/// Продолжить.
	/// </summary>
	public void continueGame()
	{
		// Starts the level saved in the model.
		DelegateManager.dispatchStartLevelEvent(model.chapter, model.mission);
	}
}
