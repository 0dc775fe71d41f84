/// <summary>
/// Ключи локализации.
/// </summary>
public class ControlPanelKeys
{
	/// <summary>
	/// Кнопка старт.
	/// </summary>
	public static string BUTTON_START_CAPTION = "main_menu_button_start_caption";

	/// <summary>
	/// Кнопка продолжить.
	/// </summary>
	public static string BUTTON_CONTINUE_CAPTION = "main_menu_button_continue_caption";

	/// <summary>
	/// Описание глав.
	/// </summary>
	public static string CHAPTER_CAPTION = "chapter_caption";

	/// <summary>
	/// Описание миссий.
	/// </summary>
	public static string MISSION_CAPTION ="mission_caption";

	/// <summary>
	/// Описание задач.
	/// </summary>
	public static string TASKS_CAPTION = "tasks_caption";

	/// <summary>
	/// Кнопка продолжения в случае выигрыша или проигрыша.
	/// </summary>
	public static string RESULT_CONTINUE_CAPTION = "result_continue_caption";

	/// <summary>
	/// Кнопка рестарт в случае выигрыша или проигрыша.
	/// </summary>
	public static string RESULT_RESTART_CAPTION = "result_restart_caption";

	/// <summary>
	/// Кнопка выхода в главное меню в случае выигрыша или проигрыша.
	/// </summary>
	public static string RESULT_EXIT_CAPTION = "result_exit_caption";

	/// <summary>
	/// Счет.
	/// </summary>
	public static string SCORE_CAPTION = "score_caption";

	/// <summary>
	/// Монетки.
	/// </summary>
	public static string MONEY_CAPTION = "money_caption";

	/// <summary>
	/// Ключи.
	/// </summary>
	public static string KEYS_CAPTION = "keys_caption";

	/// <summary>
	/// Цена.
	/// </summary>
	public static string PRICE_CAPTION = "price_caption";

	/// <summary>
	/// Количество.
	/// </summary>
	public static string COUNT_CAPTION = "count_caption";

	/// <summary>
	/// Установить.
	/// </summary>
	public static string SET_CAPTION = "set_caption";

	/// <summary>
	/// Снять.
	/// </summary>
	public static string UNSET_CAPTION = "unset_caption";

	/// <summary>
	/// Купить.
	/// </summary>
	public static string BUY_CAPTION = "buy_caption";

	/// <summary>
	/// Ключи.
	/// </summary>
	public static string BUTTON_START_CAPTION_KEY    = "main_menu_button_start_caption_key";
	public static string BUTTON_CONTINUE_CAPTION_KEY = "main_menu_button_continue_caption_key";
	public static string CHAPTER_CAPTION_KEY         = "chapter_caption_key";
	public static string MISSION_CAPTION_KEY         = "mission_caption_key";
	public static string TASKS_CAPTION_KEY           = "tasks_caption_key";
	public static string RESULT_CONTINUE_CAPTION_KEY = "result_continue_caption_key";
	public static string RESULT_RESTART_CAPTION_KEY  = "result_restart_caption_key";
	public static string RESULT_EXIT_CAPTION_KEY     = "result_exit_caption_key";
	public static string SCORE_CAPTION_KEY           = "score_caption_key";
	public static string MONEY_CAPTION_KEY           = "money_caption_key";
	public static string KEYS_CAPTION_KEY            = "keys_caption_key";
	public static string PRICE_CAPTION_KEY           = "price_caption_key";
	public static string COUNT_CAPTION_KEY           = "count_caption_key";
	public static string SET_CAPTION_KEY             = "set_caption_key";
	public static string UNSET_CAPTION_KEY           = "unset_caption_key";
	public static string BUY_CAPTION_KEY             = "buy_caption_key";
}
