// Stand-in for Google Play Games: the changes a commit makes to a saved game's metadata.
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public class SavedGameMetadataUpdate
    {
        public TimeSpan? UpdatedPlayedTime;

        public class Builder
        {
            SavedGameMetadataUpdate update = new SavedGameMetadataUpdate();

            public Builder WithUpdatedPlayedTime(TimeSpan playedTime)
            {
                update.UpdatedPlayedTime = playedTime;
                return this;
            }

            public Builder WithUpdatedDescription(string description)
            {
                return this;
            }

            public SavedGameMetadataUpdate Build()
            {
                return update;
            }
        }
    }
}
