/*
 * Central mission registry and completion queue. Awake wires the completion events and calls Init
 * on every mission, so it must run before any mission reports progress. When a mission completes,
 * its key is appended once to an encrypted JSON list in player preferences. It is then recorded as
 * LastCompleted and passed to SendMissionCompleteMessage, and every active mission is rechecked,
 * which can complete further missions in a chain. Callers read the queue oldest first through
 * GetMissionFromStack and take entries off with GrabMissionFromStack.
 */
using System;
using System.Collections.Generic;
using Customization;
using UnityEngine;
using Random = UnityEngine.Random;

public abstract class MissionManager : Singletone<MissionManager>
{
    public delegate void MissionDelegate(Mission m);

    public event MissionDelegate receiveMissionComplete;
    public event MissionDelegate receiveMissionActivate;
    public event Action          missionComplete;
    public List<Mission>         missionsDb;
    protected List<Mission>      Missions => missionsDb;

    //SavedGuidObjectsKeys сохранит все guid ключи, последний выполненый мисии.

    #region initialization

    private void Awake()
    {
        // This subscription makes every registered completion rerun CheckProgress on all active
        // missions.
        missionComplete            += CheckMissionsState;
        receiveMissionComplete     += SendMissionCompleteMessage;
        receiveMissionActivate     += SendMissionActivateMessage;
        for (var i = 0; i < Missions.Count; i++)
            Missions[i].Init();
        
    }

    #endregion
    
    #region actions
    
    public static void MissionComplete(Mission m)
    {
        // Null is ignored; any other mission is forwarded to the singleton instance.
        if (m != null)
            Instance.RegisterCompletedMission(m);
    }
    
    public static void MissionActivate(Mission m)
    {
        // Invokes the event directly, so it depends on Awake having already subscribed
        // SendMissionActivateMessage.
        if (m != null)
            Instance.receiveMissionActivate(m);
    }

    /// <summary>
    /// Linear search by SecretUniqueKey that returns null when nothing matches.
    /// </summary>
    public Mission GetMission(string key)
    {
        foreach (var mission in Missions)
            if (key.Equals(mission.SecretUniqueKey))
                return mission;
        return null;
    }

    #endregion

    #region send app message

    protected abstract void SendMissionCompleteMessage(Mission m);
    protected abstract void SendMissionActivateMessage(Mission m);

    #endregion

    #region check missions

    public void CheckMissionsState()
    {
        CheckCompletedMissions(Missions);
    }

    protected void CheckCompletedMissions(List<Mission> missions)
    {
        if (missions == null)
            return;
        foreach (var mission in missions)
            if (mission.IsActive)
                mission.CheckProgress();
    }

    #endregion

    #region save/load

    protected SavedGuidObjectsKeys CompletedMissions
    {
        get
        {
            // Parses the stored JSON on every access and returns a fresh object, so changes take
            // effect only when written back through the setter.
            var guidKeysSaved = 
                (SavedGuidObjectsKeys) JsonUtility.FromJson(PlayerPrefsUtility.GetEncryptedString("CompletedMissions", ""), 
                typeof(SavedGuidObjectsKeys));
            if (guidKeysSaved == null)
                guidKeysSaved = new SavedGuidObjectsKeys();
            return guidKeysSaved;
        }
        set => PlayerPrefsUtility.SetEncryptedString("CompletedMissions", JsonUtility.ToJson(value));
    }

    public static Mission LastCompleted
    {
        // Looks the stored key up among the missions, so a key that is no longer in the list reads
        // as null.
        get => Instance.GetMission(PlayerPrefsUtility.GetEncryptedString("LastCompletedMissionKey", ""));
        set
        {
            // Assigning null stores an empty key.
            var key = "";
            if (value != null)
                key = value.SecretUniqueKey;
            PlayerPrefsUtility.SetEncryptedString("LastCompletedMissionKey", key);
        }
    }

    #endregion

    #region stack missions

    public bool HasRewardOnStack => CompletedMissions != null && !CompletedMissions.IsEmpty;

    public void RegisterCompletedMission(Mission obj)
    {
        if(obj == null)
            return;
        var guidKeysSaved = CompletedMissions;
        // A key that is already queued is not added again, and no events fire for it.
        if (!guidKeysSaved.guidKeys.Contains(obj.SecretUniqueKey))
        {
            guidKeysSaved.guidKeys.Add(obj.SecretUniqueKey);
            // The list is saved before the events fire, so a nested registration caused by the
            // recheck reads the updated list.
            CompletedMissions              = guidKeysSaved;
            LastCompleted                       = obj;
            // Rewards are handed out before the state recheck, so any mission completed by that
            // recheck registers after this one.
            receiveMissionComplete(obj);
            missionComplete();
        }
    }
    
    public Mission GetMissionFromStack()
    {
        Mission mission = null;
        if (HasRewardOnStack)
            mission = GetMission(CompletedMissions.guidKeys[0]);
        return mission;
    }

    public Mission GrabMissionFromStack()
    {
        var mission = GetMissionFromStack();
        RemoveMissionFromStack(mission);
        return mission;
    }

    protected void RemoveMissionFromStack(Mission obj)
    {
        if(obj == null)
            return;
        // Reloads the list, removes the key and writes the list back, as the CompletedMissions
        // getter requires.
        var guidKeysSaved = CompletedMissions;
        if (guidKeysSaved.guidKeys.Contains(obj.SecretUniqueKey))
        {
            guidKeysSaved.guidKeys.Remove(obj.SecretUniqueKey);
            CompletedMissions                            = guidKeysSaved;
        }
    }
    
    #endregion
}

[Serializable]
public class SavedGuidObjectsKeys
{
    [SerializeField] public List<string> guidKeys = new List<string>();
    /// <summary>
    /// A null list counts as empty.
    /// </summary>
    public bool IsEmpty => guidKeys == null || guidKeys.Count == 0;
}
