// Stand-in for Google Play Games: an achievement's state.
namespace GooglePlayGames.BasicApi
{
    public class Achievement
    {
        public bool IsUnlocked;
        public int CurrentSteps;
    }
}
