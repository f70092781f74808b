// Stand-in for Google Play Games: the saved-game client, keeping each save's bytes and played time in Application.persistentDataPath.
using System;
using System.IO;
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {
        ReadCacheOrNetwork
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SavedGameRequestStatus
    {
        Success = 1,
        AuthenticationError = -3
    }

    public enum ConflictResolutionStrategy
    {
        UseLongestPlaytime
    }

    public class SavedGameClient
    {
        PlayGamesLocalUser user;

        public SavedGameClient(PlayGamesLocalUser user)
        {
            this.user = user;
        }

        static string PathOf(string filename)
        {
            return Application.persistentDataPath + "/gpg_" + filename + ".save";
        }

        static byte[] Read(string filename, out TimeSpan played)
        {
            played = TimeSpan.Zero;
            if (!File.Exists(PathOf(filename)))
            {
                return new byte[0];
            }
            using (BinaryReader r = new BinaryReader(File.OpenRead(PathOf(filename))))
            {
                played = TimeSpan.FromTicks(r.ReadInt64());
                return r.ReadBytes(r.ReadInt32());
            }
        }

        /// <summary>
        /// Calls back at once, with one local file per name, so there is never a conflict to
        /// resolve; the plug-in answers asynchronously and may merge copies.
        /// </summary>
        public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            if (!user.authenticated)
            {
                callback(SavedGameRequestStatus.AuthenticationError, null);
                return;
            }
            SavedGameMetadata meta = new SavedGameMetadata();
            meta.Filename = filename;
            TimeSpan played;
            Read(filename, out played);
            meta.TotalTimePlayed = played;
            callback(SavedGameRequestStatus.Success, meta);
        }

        /// <summary>
        /// Reads without checking that the metadata was opened; the plug-in requires open metadata.
        /// </summary>
        public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
        {
            if (!user.authenticated)
            {
                completedCallback(SavedGameRequestStatus.AuthenticationError, null);
                return;
            }
            TimeSpan played;
            byte[] data = Read(metadata.Filename, out played);
            Debug.Log("Google Play Games: saved game " + metadata.Filename + " read, " + data.Length + " bytes");
            completedCallback(SavedGameRequestStatus.Success, data);
        }

        public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            if (!user.authenticated)
            {
                callback(SavedGameRequestStatus.AuthenticationError, null);
                return;
            }
            SavedGameMetadata meta = new SavedGameMetadata();
            meta.Filename = metadata.Filename;
            meta.TotalTimePlayed = updateForMetadata.UpdatedPlayedTime ?? metadata.TotalTimePlayed;
            using (BinaryWriter w = new BinaryWriter(File.Create(PathOf(meta.Filename))))
            {
                w.Write(meta.TotalTimePlayed.Ticks);
                w.Write(updatedBinaryData.Length);
                w.Write(updatedBinaryData);
            }
            Debug.Log("Google Play Games: saved game " + meta.Filename + " written, " + updatedBinaryData.Length + " bytes, played " + meta.TotalTimePlayed);
            callback(SavedGameRequestStatus.Success, meta);
        }
    }
}
