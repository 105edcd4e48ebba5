/// <summary>
/// Static run totals that any code can read or set without an instance.
/// </summary>
public class StatsManager {

    public static int statsMoves;
    public static int statsDistance;
    public static double statsScoreTime;
    public static float statsRedSquares;
}
