/// <summary>
/// The player's running score and gold totals; the gameplay raises them, the achievement checks and
/// the pause menu read them.
/// </summary>
public static class Scores
{
    public static int MyScore;
    public static int MyGold;
}
