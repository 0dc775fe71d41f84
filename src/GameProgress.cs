/// <summary>
/// Holds one static score shared by all code; reset sets it back to 0.
/// </summary>
public class GameProgress {
    public static int score;
    public static void reset() {
        score = 0;
    }
}
