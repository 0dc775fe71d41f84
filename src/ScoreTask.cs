/**
 * 
 * Задание, подразумевающее набор очков
 * 
 * */

public class ScoreTask : BaseTask {
    //очки
    public int score = 0;
    /// <summary>
    /// The upper bound for score, kept alongside maxCount in the base class.
    /// </summary>
    public int maxScore = 0;
}
