/*
 * Tracks session statistics in an object kept across scene loads: play time split by the half the
 * current stage falls in, deaths per stage this session and in total, and a session count. Deaths
 * with a stage id are also written to the saved profile through PlayerData. reportToUnityAnalytics
 * sends the session's stage deaths and play time as one custom event.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
public class PlayerPersistntData : MonoBehaviour {
    public static PlayerPersistntData Instance { get; set; }
    /// <summary>
    /// One counter per stage id. It is null until ResetSession or Reset fills it.
    /// </summary>
    public List<int> sessionDeaths;
    public List<int> maxStageEachHalf;
    public int currentStage = 0;
    public float timePlayed = 0;
    public float firstHalfPlayed = 0;
    public float secondHalfPlayed = 0;
    public int totalDeath;
    public int sessionTotalDeath;
    public int sessions = 0;
    public bool isStarted = false;
    public bool isFromGame = false;
    public bool isLoggedInGPG;
    public int todayAvailableStages = 18;
    public int maxHalf = 1;
    
    private void Awake () {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update () {
        if (isStarted) {
            timePlayed += Time.deltaTime;
            // maxStageEachHalf needs at least two entries. With [9, 18], stage 12 adds to
            // secondHalfPlayed, and stage 18 or later adds to neither half.
            if(currentStage < maxStageEachHalf[0])
            {
                firstHalfPlayed += Time.deltaTime;
            }else if(currentStage < maxStageEachHalf[1])
            {
                secondHalfPlayed += Time.deltaTime;
            }
        }
    }

    public void StartGame () {
        isStarted = true;
        isFromGame = true;
    }

    /// <summary>
    /// Stops the clock and returns the total without clearing it; ResetSession clears it.
    /// </summary>
    public float StopGame () {
        isStarted = false;
        return timePlayed;
    }

    public void ResetSession () {
        sessionDeaths = new List<int>();
        // 30 session slots, as many as the save keeps.
        for (int i = 0; i < 30; i++) {
            sessionDeaths.Add(0);
        }
        isStarted = false;
        sessions++;
        sessionTotalDeath = 0;
        firstHalfPlayed = 0;
        secondHalfPlayed = 0;
        timePlayed = 0;
    }
    /// <summary>
    /// Counts only the totals. The stage overload below also records the session slot and the saved
    /// profile.
    /// </summary>
    public void RecordDeath () {
        totalDeath++;
        sessionTotalDeath++;
    }
    public void NextStage () {
        currentStage++;
    }
    
    public void RecordDeath (int stageID) {
        totalDeath++;
        sessionTotalDeath++;
        incrementSessionDeath(stageID);
        PlayerData.Instance._SavedData.Increment(stageID);
    }
    public void ReportTimeToSaveData(int stageID, float _time) {
        PlayerData.Instance._SavedData.ReportTimeInStage(stageID, _time);
    }
    public void Reset () {
        // Clears only the per-stage session deaths, unlike ResetSession.
        sessionDeaths = new List<int>();
        for (int i = 0; i < 30; i++) {
            sessionDeaths.Add(0);
        }
    }
    public void incrementSessionDeath (int stageID) {
        sessionDeaths[stageID]++;
    }
    public void reportToUnityAnalytics () {
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        for (int i = 0; i < sessionDeaths.Count; i++) {
            // Only stages with deaths get a key, such as "Stage Deaths : 3". Analytics errors are
            // logged and not rethrown.
            if (sessionDeaths[i] > 0) {
                eventData.Add("Stage Deaths : " + i, sessionDeaths[i]);
            }
        }
        eventData.Add("Play Session : ", timePlayed);
        try {
            Analytics.CustomEvent("Game Over Total Death Data", eventData);
        } catch (System.Exception E) {
            Debug.Log(E.Message);
        }
    }
    static bool zero (int z) {
        if (z == 0) {
            return true;
        } else {
            return false;
        }
    }
    static bool One (int o) {
        if (o == 1) {
            return true;
        } else {
            return false;
        }
    }
}
