using System.Collections.Generic;

/// <summary>
/// Задание миссии.
/// </summary>
public class Task
{
	/// <summary>
	/// Типы и параметры заданий.
	/// </summary>
	public const string COLLECT   = "collect_";
	public const string REMOVE    = "remove_";
	public const string DEFEND    = "defend_";
	public const string BOSS      = "boss_";
	public const string SCORE     = "score_";
	public const string CANDY     = "block_";
	/// <summary>
	/// CANDY, CAKE, BISCUIT, CHOCOLATE and ICE_CREAM share one string, so a part equal to it cannot
	/// tell them apart.
	/// </summary>
	public const string CAKE      = "block_";
	public const string BISCUIT   = "block_";
	public const string CHOCOLATE = "block_";
	public const string ICE_CREAM = "block_";
	public const string LENGTH    = "length_";
	public const string RED       = "red_";
	public const string BLUE      = "blue_";
	public const string GREEN     = "green_";
	public const string YELLOW    = "yellow_";
	public const string PURPLE    = "purple_";
	public const string BOMB      = "bomb_";
	public const string CHAIN     = "chain_";
	public const string FIXED     = "fixed_";
	public const string GOTO      = "goto_";
	public const string TIME      = "time_";
	public const string ONLY      = "only_";
	/// <summary>
	/// Must match the stored task strings exactly, since generateParams compares whole parts
	/// against it.
	/// </summary>
	public const string SINGLE    = "signle_";
	public const string INFINITY  = "infinity_";

	/// <summary>
	/// Разделитель параметров.
	/// </summary>
	public const char UNDERLINE = '_';

	/// <summary>
	/// Номер задания.
	/// </summary>
	public int id;

	/// <summary>
	/// Текст задания.
	/// </summary>
	public string text;

	/// <summary>
	/// Текущее значение.
	/// </summary>
	public int value;

	/// <summary>
	/// Целевое значение.
	/// </summary>
	public int targetValue;

	/// <summary>
	/// Выполнено ли задание.
	/// </summary>
	public bool completed;

	/// <summary>
	/// Признаки задания.
	/// </summary>
	public bool isOnly;
	public bool isSingle;
	public bool isInfinity;

	/// <summary>
	/// Тип задания.
	/// </summary>
	public string type;

	/// <summary>
	/// Параметры задания.
	/// </summary>
	public List<string> parametres;

	/// <summary>
	/// Проверить выполнение задания.
	/// </summary>
	public bool checkTask()
	{
		return value >= targetValue || completed;
	}

	/// <summary>
	/// Разобрать строку задания на тип и параметры.
	/// </summary>
	/// <param name="t">Строка задания.</param>
	public void generateParams(string t)
	{
		// Split into at most 99 pieces; anything after the 98th separator stays in the last piece.
		string[] parts = t.Split(new char[] { UNDERLINE }, 99);
		parametres = new List<string>();

		for (int i = 0; i < parts.Length; i++)
		{
			// The separator is added back so parts match the constants, which all end with it;
			// "red" becomes "red_".
			string part = parts[i] + UNDERLINE;
			// Skips empty and one-character parts, which become under 3 characters with the
			// separator; "a_b" yields only the type.
			if (part.Length < 3)
				continue;

			// The first part is always the type, even if it equals a flag such as ONLY.
			if (i == 0)
				type = part;
			else if (part == ONLY)
				isOnly = true;
			else if (part == SINGLE)
				isSingle = true;
			else if (part == INFINITY)
				isInfinity = true;
			else
				parametres.Add(part);
		}
	}
}
