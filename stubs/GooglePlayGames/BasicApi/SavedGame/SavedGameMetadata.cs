// Stand-in for Google Play Games: the metadata of a saved game held by the saved-game client.
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public class SavedGameMetadata : ISavedGameMetadata
    {
        public string Filename { get; set; }
        public TimeSpan TotalTimePlayed { get; set; }
    }
}
