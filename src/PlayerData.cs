/*
 * Keeps the save profile in one PlayerData object that survives scene loads and is reached through
 * Instance. Start reads the profile, a SavedData, from a binary file under persistentDataPath. It
 * is written back when the app loses focus and after each SavedData change that calls
 * SavePlayerProfile. The same encoding can be produced or read as a byte array for GPGHelper. An
 * incoming remote profile replaces the local one only if the local one has no recorded play.
 * Coupon codes unlock skins by their position in couponCodes.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

using UnityEngine.SceneManagement;

public class PlayerData : MonoBehaviour {
    #region GLOBAL
    /// <summary>
    /// Set in Awake. SavedData methods save through it, so this object has to exist before they
    /// run.
    /// </summary>
    public static PlayerData Instance { get; set; }
    #endregion

    #region UPDATED
    public SavedData _SavedData;
    /// <summary>
    /// Last profile decoded by ByteArrayToProfile.
    /// </summary>
    public SavedData SavedDataGPG;
    /// <summary>
    /// A code's index in this list is the skin id it unlocks.
    /// </summary>
    public List<string> couponCodes;
    public bool profileLoaded;
    /// <summary>
    /// When true, every local save is followed by GPGHelper.OpenSave(true).
    /// </summary>
    public bool withSavedGame;

    public bool isYoutuber;
    public Texture2D profilePic;
    #endregion

    #region UNITY DEFAULT
    private void Awake () {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start () {
        LoadPlayerProfile();
        // Runs after the load, so the purchase unlocks go onto the loaded profile instead of being
        // replaced by it.
        if (isYoutuber) {
            _SavedData.DoPurchase();
        }
    }

    // Update is called once per frame
    void Update () {
        if (profileLoaded) {
            // Uses unscaled time, so time spent with timeScale at 0 still counts. It waits for
            // profileLoaded, so nothing is added to a profile that the load then replaces.
            _SavedData.unscaledPlayTime += Time.unscaledDeltaTime;
        }
    }

    private void OnApplicationFocus (bool focus) {
        if (!focus) {
            SavePlayerProfile();
        }
    }
    #endregion

    #region EXTERNAL
    public bool CheckSkinUnlocked(int id)
    {
        // id must be below unlockedSkins.Count, which is 30 for a new profile, or the list throws.
        return _SavedData.unlockedSkins[id];
    }
    public void UnlockSkin(int id)
    {
        _SavedData.UnlockSkin(id);
    }
    public couponStatus CheckCouponCodes(string codes)
    {
        // Codes are compared exactly, with case. If the code equals couponCodes[2], skin 2 is
        // unlocked and UnlockSkin's already or right is returned. No match returns wrong.
        for (int i = 0; i < couponCodes.Count; i++)
        {
            if (codes.Equals(couponCodes[i]))
            {
                return _SavedData.UnlockSkin(i);
            }
        }
        return couponStatus.wrong;
    }
    #endregion

    #region Local Profile
    public void SavePlayerProfile () {
        BinaryFormatter bf = new BinaryFormatter ();
        // File.Create replaces any earlier save.
        FileStream file = File.Create (Application.persistentDataPath + "/Persist.period");
        bf.Serialize (file, _SavedData);
        file.Close();
        if (withSavedGame) {
            GPGHelper.Instance.OpenSave(true);
        }
    }
    public void LoadPlayerProfile () {
        if (File.Exists (Application.persistentDataPath + "/Persist.period")) {
            BinaryFormatter bf = new BinaryFormatter ();
            // The binder limits which types deserialization accepts; anything else throws
            // SerializationException, as a truncated file does, and a new profile is started.
            bf.Binder = new SavedDataBinder ();
            FileStream file = File.Open (Application.persistentDataPath + "/Persist.period", FileMode.Open);
            try {
                _SavedData = (SavedData)bf.Deserialize (file);
            } catch (SerializationException) {
                _SavedData = new SavedData ();
            }
            file.Close();

        } else {
            _SavedData = new SavedData();
        }
        // Set on every path, including a fresh profile, which starts the play-time count in
        // Update.
        profileLoaded = true;
    }
    #endregion

    #region Play Services
    public byte[] ProfileToByteArray () {
        BinaryFormatter bf = new BinaryFormatter ();
        MemoryStream ms = new MemoryStream ();
        // Same encoding as the file save, so a remote copy decodes the same way.
        bf.Serialize (ms, _SavedData);

        return ms.ToArray ();
    }

    public SavedData ByteArrayToProfile (byte[] Data) {
        // Null or empty data returns a fresh profile without storing or comparing it.
        if (Data != null && Data.Length > 0) {
            BinaryFormatter bf = new BinaryFormatter ();
            bf.Binder = new SavedDataBinder ();
            MemoryStream ms = new MemoryStream ();
            ms.Write (Data, 0, Data.Length);
            // Writing leaves the position at the end, so the stream is rewound before reading.
            ms.Seek (0, SeekOrigin.Begin);
            SavedDataGPG = (SavedData)bf.Deserialize (ms);
            CompareData (SavedDataGPG);

            return SavedDataGPG;
        } else {
            return new SavedData();
        }
    }

    public void CompareData (SavedData PSD) {
        // hasPlayed becomes true through ReportTimeInStage or Increment. Until then, the remote
        // profile is adopted and saved locally; afterwards the local profile is kept.
        if (!_SavedData.hasPlayed) {
            _SavedData = PSD;
            SavePlayerProfile();
        } else {

        }
    }
    #endregion

    private sealed class SavedDataBinder : SerializationBinder {
        public override System.Type BindToType (string assemblyName, string typeName) {
            // Accepts SavedData and the List<int>, List<float> and List<bool> its fields use,
            // matched by name prefix so any assembly version passes. Returning null leaves type
            // resolution to the formatter's default.
            if (typeName == typeof(SavedData).FullName
                || typeName.StartsWith("System.Collections.Generic.List`1[[System.Int32,")
                || typeName.StartsWith("System.Collections.Generic.List`1[[System.Single,")
                || typeName.StartsWith("System.Collections.Generic.List`1[[System.Boolean,")) {
                return null;
            }
            throw new SerializationException("Unexpected type in saved data: " + typeName);
        }
    }
}
/// <summary>
/// Profile contents: deaths and time per stage, skin unlocks, completion flags and best times. Best
/// times start at float.MaxValue, so the first completion always records.
/// </summary>
[System.Serializable]
public class SavedData {
    public double unscaledPlayTime;
    public List<int> deathInStage;
    public List<float> timeInStage;
    public bool isPurchasing;
    public bool hasPlayed = false;
    public bool isCompleted;
    public List<bool> unlockedSkins;

    public bool firstHalfComplete;
    public bool secondHalfComplete;

    public float fastestFirstHalf = float.MaxValue;
    public float fastestSecondHalf = float.MaxValue;
    public float fastestThrough = float.MaxValue;
    /// <summary>
    /// Highest half id reached; it only grows.
    /// </summary>
    public int halfComplete = 0;
    public SavedData () {
        deathInStage = new List<int>();
        timeInStage = new List<float>();
        unlockedSkins = new List<bool>();
        isPurchasing = false;
        // A new profile has only skin 0 unlocked and 30 death and time slots, so stage ids must
        // stay below 30.
        for (int i = 0; i < 30; i++) {
            unlockedSkins.Add(false);
        }
        unlockedSkins[0] = true;

        for (int i = 0; i < 30; i++) {
            deathInStage.Add(0);
        }
        for (int i = 0; i < 30; i++) {
            timeInStage.Add(0);
        }

    }
    public couponStatus UnlockSkin(int _id)
    {
        // An unlocked skin returns already with no change. Otherwise the flag is set and
        // GameplayController is told, but the profile is not saved here.
        if (unlockedSkins[_id])
        {
            return couponStatus.already;
        }
        unlockedSkins[_id] = true;
        GameplayController.instance.UnlockSkin(_id);
        return couponStatus.right;
    }
    public void UpdateHalfComplete(int id)
    {
        // With halfComplete 2 and id 1, the value stays 2. The profile is saved either way.
        if (halfComplete < id)
        {
            halfComplete = id;
        }
        PlayerData.Instance.SavePlayerProfile();
    }
    public bool CompleteFirstHalf(float time) {
        firstHalfComplete = true;
        // Keeps the smaller time: a best of 95.5 and a new time of 100 leaves 95.5.
        if(time < fastestFirstHalf)
        {
            fastestFirstHalf = time;
        }
        return firstHalfComplete;
    }
    public bool CompleteSecondHalf(float time) {
        secondHalfComplete = true;
        if (time < fastestSecondHalf)
        {
            fastestSecondHalf = time;
        }
        return secondHalfComplete;
    }
    /// <summary>
    /// Sets both half flags but updates only the full-run time, never the half times.
    /// </summary>
    public bool CompleteThrough(float time) {
        secondHalfComplete = true;
        firstHalfComplete = true;
        if (time < fastestThrough)
        {
            fastestThrough = time;
        }
        return true;
    }
    public void ReportTimeInStage(int stageID, float time) {
        hasPlayed = true;
        // stageID must be below the list size, 30 for a new profile. Each call adds to the stage
        // total and saves.
        timeInStage[stageID] += time;
        PlayerData.Instance.SavePlayerProfile();
    }
    public void Increment(int stageID) {
        hasPlayed = true;
        deathInStage[stageID]++;
        PlayerData.Instance.SavePlayerProfile();
    }
    /// <summary>
    /// Sums float seconds. For example, 62.5 and 120 give a TimeSpan of 3 min 2.5 s.
    /// </summary>
    public System.TimeSpan GetTimeFormattedNoConvert() {
        float total = 0;
        foreach (float time in timeInStage) {
            total += time;
        }
        return System.TimeSpan.FromSeconds(total);
    }
    public int GetAllDeaths() {
        int total = 0;
        foreach (int death in deathInStage) {
            total += death;
        }
        return total;
    }
    public void DoPurchase() {
        isPurchasing = true;
        // Reads maxHalf from PlayerPersistntData, so that object must exist when this runs.
        halfComplete = PlayerPersistntData.Instance.maxHalf;
        for (int i = 0; i < unlockedSkins.Count; i++)
        {
            unlockedSkins[i] = true;
        }
        PlayerData.Instance.SavePlayerProfile();
    }
}
