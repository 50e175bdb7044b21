/*
 * Static registry and event hub for missions. Missions add themselves when constructed.
 * StartWithLoadedLists initializes every mission, then FeedSavedAvailableMissions resets them and
 * applies unlocks, finished ids and saved records. FillList then refills the caller's list with
 * missions that are listening or accomplished. Increment, Set, Check and Call broadcast on caller,
 * where missions listen. activeMissions holds the caller's own list by reference, so
 * ActivateMission and DeactivateMission edit it in place and need StartWithLoadedLists to have run
 * first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MissionMaster2 
{

    /// <summary>
    /// True only while saved lists are being applied.
    /// </summary>
    public static bool loading;
    private static Caller _caller;
    private static List<Mission2> allMissions = new List<Mission2>();
    private static Dictionary<string,Mission2> allMissionsDictionary = new Dictionary<string, Mission2>();
    private static List<string> availableMissions = new List<string>();

    public static Caller caller
    {
        get { return _caller = _caller ?? new Caller(); }
    }

    public static Action<Mission2Data> UpdateAchievementCallback;

    public static void AddMission(Mission2 toAdd)
    {
        allMissions.Add(toAdd);
        // A repeated id replaces the earlier entry in the dictionary, but both stay in the list.
        allMissionsDictionary[toAdd.id] = toAdd;
    }

    public static void FeedSavedAvailableMissions(List<Mission2Data> activeMissions, List<string> finishedIds = null, List<string> unlocks = null)
    {
        loading = true;
        var livs = allMissions.Count;
        while (livs-- > 0)
        {
            var miss = allMissions[livs];
            // Returns each mission to the state chosen by Initialize, so Initialize must come
            // first.
            miss.CompleteReset();
            if(unlocks!=null){
                // A mission with no lockId counts as unlocked, and when unlocks is null, lock
                // states stay as they are after the reset.
                bool unlocked = string.IsNullOrEmpty(miss.lockId) || unlocks.Contains(miss.lockId);
                if (miss.state == Mission2State.locked && unlocked)
                {
                    // State changes here go through the setter, so listeners follow.
                    miss.state = Mission2State.available;
                }
                else if(miss.state != Mission2State.locked && !unlocked)
                {
                    miss.state = Mission2State.locked;
                }
            }
        }
        if (finishedIds!=null)
        {
            livs = finishedIds.Count;
            while (livs-- > 0)
            {
                // Finished ids no longer defined are skipped.
                Mission2 finished;
                // Finished ids that are no longer defined are skipped.
                if (allMissionsDictionary.TryGetValue(finishedIds[livs], out finished))
                    finished.state = Mission2State.finished;
            }
        }
        livs = activeMissions.Count;
        while (livs-- > 0)
        {
            var data = activeMissions[livs];
            Mission2 miss;
            if (allMissionsDictionary.TryGetValue(data.id, out miss))
            {
                // The saved record replaces the mission's data without the state setter, so
                // listeners stay as the steps above left them.
                miss.SetData(data);
            }
        }
        loading = false;
    }
    
    private static List<Mission2Data> activeMissions;

    public static void StartWithLoadedLists(List<Mission2Data> activeMissions, List<string> finishedIds = null, List<string> unlocks = null)
    {
        MissionMaster2.activeMissions = activeMissions;
        var livs = allMissions.Count;
        while (livs-- > 0)
        {
            allMissions[livs].Initialize();
        }
        FeedSavedAvailableMissions(activeMissions, finishedIds, unlocks);
        FillList(activeMissions);
    }

    private static void FillList(List<Mission2Data> activeMissions)
    {
        // Empties the caller's list and rebuilds it from the missions' current data records.
        activeMissions.Clear();
        var livs = allMissions.Count;
        while (livs-- > 0)
        {
            var miss = allMissions[livs];
            if (miss.state == Mission2State.selected ||
                miss.state == Mission2State.achievement ||
                miss.state == Mission2State.accomplished)
            {
                ActivateMission(miss);
            }
        }
    }

    public static Mission2 Get(string id)
    {
        // The indexer throws for an unknown id.
        return allMissionsDictionary[id];
    }

    public static void Increment(string trigger, float amount = 1)
    {
        caller.Call(trigger,amount);
    }

    public static void Set(string trigger, float amount = 1)
    {
        // Reaches Mission2.OnSet through the suffix and does not add to progress.
        caller.Call(trigger+Mission2.setSuffix,amount);
    }

    public static void Check(string trigger)
    {
        caller.Call(trigger+Mission2.checkSuffix);
    }

    public static void Call(string trigger)
    {
        caller.Call(trigger);
    }

    public static void ActivateMission(Mission2 miss)
    {
        activeMissions.Add(miss.data);
    }

    public static void DeactivateMission(Mission2 miss)
    {
        activeMissions.Remove(miss.data);
    }
}
