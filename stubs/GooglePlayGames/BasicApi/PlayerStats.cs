// Stand-in for Google Play Games: player statistics, with nothing known.
namespace GooglePlayGames.BasicApi
{
    public enum CommonStatusCodes
    {
        Success = 0,
        SignInRequired = 4
    }

    public class PlayerStats
    {
        public int DaysSinceLastPlayed = -1;

        public bool HasDaysSinceLastPlayed()
        {
            return DaysSinceLastPlayed != -1;
        }
    }
}
