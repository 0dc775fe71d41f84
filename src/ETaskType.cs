/// <summary>
/// Типы заданий для GameTask: коды BaseTask.
/// </summary>
public enum ETaskType
{
	BOSS = BaseTask.BOSS,
	CANDY = BaseTask.CANDY,
	SCORE = BaseTask.SCORE,
	TRAIN = BaseTask.LENGTH,
	BOMB = BaseTask.BOMB,
	DEFENDER = BaseTask.DEFENDER,
	GOTO = BaseTask.GOTO,
	VISIBLE_TASK = BaseTask.TIME
}
