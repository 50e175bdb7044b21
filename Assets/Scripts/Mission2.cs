/*
 * A mission that counts progress from named events on MissionMaster2's caller. It registers itself
 * on construction and answers GetAvailableMissions with its id while available. Its listeners are
 * attached only while the state is achievement or selected, and the state setter adds or removes
 * them when the state crosses that boundary. Each progress write reports outward and then runs the
 * verification, which by default compares against goal. Passing the verification moves the state
 * to accomplished, which detaches the listeners. The Set methods return this for chaining.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Mission2
{
    public float goal;

    private Dictionary<string,Action> customTriggers;

    public string id;
    
    public string title;
    
    public string trigger;

    public string description;
    
    private string _lockId = null;
    
    private Mission2Data _data = new Mission2Data();
    private int level;
    private string group;
    /// <summary>
    /// Appended to trigger names so that set-to-value and check events go to separate listeners.
    /// </summary>
    public const string setSuffix = "SSUFFIX";
    public const string checkSuffix = "CSUFFIX";
    private Func<Mission2, bool> verification;
    /// <summary>
    /// When true, set events never lower progress.
    /// </summary>
    private bool keepMax = true;
    private static Caller _caller;
    private Mission2State initialState;
    private bool verifying;

    public Mission2(string id, string trigger = "", float goal = 1, int level = -1, string group = "")
    {
        data.id = this.id = id;
        this.trigger = trigger;
        this.goal = goal;
        this.level = level;
        this.group = group;
        verification = goalReached;
        MissionMaster2.AddMission(this);
        MissionMaster2.caller.ListenEcho<string>("GetAvailableMissions", ReturnIfAvailable);
    }

    #region BACK-END
    public Mission2State state{
        get { return data.state; }
        set
        {
            // Only crossings act: selected to achievement changes nothing, and selected to
            // accomplished detaches. Listeners change before data.state is written.
            var before = data.state == Mission2State.achievement || data.state == Mission2State.selected;
            var after = value == Mission2State.achievement || value == Mission2State.selected;
            if (before && !after)
            {
                Deactivate();
                
            }
            else if(!before && after)
            {
                Activate();
            }
            data.state = value;
        }
    }

    public float progress
    {
        get { return data.progress; }
        set
        {
            data.progress = value;
            Debug.Log(id+" Progress "+value);
            // Achievement missions report through the static callback, and selected or
            // accomplished missions report through this class's own caller.
            if (data.state == Mission2State.achievement)
            {
                if (MissionMaster2.UpdateAchievementCallback!=null) MissionMaster2.UpdateAchievementCallback(data);
            }else if (data.state == Mission2State.selected || data.state == Mission2State.accomplished)
            {
                caller.Call<Mission2Data>("UpdateProgress", data);
            }
            // Runs on every write, including Reset to 0, so a goal of 0 counts as reached right
            // after a reset.
            if (verification(this))
                Achieved();
        }
    }
    
    public static Caller caller
    {
        // Created on first access and shared by all missions.
        get { return _caller = _caller ?? new Caller(); }
    }

    public string lockId
    {
        get { return _lockId; }
    }

    public Mission2Data data
    {
        get { return _data; }
    }

    private bool available
    {
        get { return state == Mission2State.available; }
    }

    public float progressPercent
    {
        // For example, progress 3 of goal 4 gives 0.75.
        get { return progress/goal;}
    }

    private string ReturnIfAvailable()
    {
        if (available) return data.id;
        return null;
    }

    public void Activate()
    {
        Debug.Log("Activate "+id+"  "+trigger);
        if(customTriggers!=null)foreach (var customTrigger in customTriggers)
        {
            Debug.Log("custom "+customTrigger.Key);
            MissionMaster2.caller.Listen(customTrigger.Key,customTrigger.Value);
        }
        // Increments and sets share one trigger name, told apart only by setSuffix.
        MissionMaster2.caller.Listen<float>(trigger,OnIncrement);
        MissionMaster2.caller.Listen<float>(trigger + setSuffix, OnSet);
    }

    private void OnSet(float set)
    {
        // With keepMax, a set of 3 over progress 5 keeps 5. Without it, progress becomes 3.
        progress = keepMax ? Mathf.Max(set, progress) : set;
    }

    private void OnIncrement(float inc)
    {
        progress += inc;
    }

    private void Achieved()
    {
        state = Mission2State.accomplished;
    }

    public void Deactivate()
    {
        Debug.Log("Deactivate "+id+"  "+trigger);
        if(customTriggers!=null)foreach (var customTrigger in customTriggers)
        {
            MissionMaster2.caller.CancelListen(customTrigger.Key,customTrigger.Value);
        }
        MissionMaster2.caller.CancelListen<float>(trigger,OnIncrement);
        MissionMaster2.caller.CancelListen<float>(trigger + setSuffix, OnSet);
    }

    private void onVerify(float obj)
    {
        verifying = true;
        if (verification(this))
            Achieved();
        verifying = false;
    }

    public Mission2 SetLock(string lockId)
    {
        _lockId = lockId;
        // Goes through the state setter, so locking an active mission detaches its listeners.
        state = Mission2State.locked;
        return this;
    }

    public Mission2 SetVerification(Func<Mission2,bool> verification)
    {
        this.verification = verification;
        return this;
    }

    public Mission2 SetDescription(string description)
    {
        this.description = description;
        return this;
    }

    public Mission2 SetTitle(string title)
    {
        this.title = title;
        return this;
    }

    public Mission2 SetPicture(string picture)
    {
        return this;
    }

    public Mission2 SetResetTrigger(string trigger)
    {
        // The reset goes through the progress setter, so it reports and re-verifies like any
        // write.
        this.SetCustomTrigger(trigger, (x)=> {
            x.Reset();
        });
        return this;
    }

    public Mission2 SetKeepMax(bool keepMax)
    {
        this.keepMax = keepMax;
        return this;
    }

    internal Mission2 SetCheck(Action<Mission2> check)
    {
        // Check events arrive under trigger + CSUFFIX, as sent by MissionMaster2.Check.
        return SetCustomTrigger(trigger + checkSuffix, check);
    }

    private void Reset()
    {
        Debug.Log("Reset "+id);
        progress = 0;
    }

    public Mission2 SetCustomTrigger(string trigger, Action<Mission2> callback)
    {
        customTriggers = customTriggers ?? new Dictionary<string, Action>();
        // Dictionary.Add throws on a repeated name, so each custom trigger can be registered only
        // once per mission.
        customTriggers.Add(trigger, ()=> {callback(this);});
        return this;
    }

    private bool goalReached(Mission2 mission)
    {
        return mission.progress >= mission.goal;
    }

    public void SetSlot(int slot)
    {
        data.slotIndex = slot;
    }

    internal void Initialize()
    {
        
        // Level -1 marks an achievement that listens from the start, and any other level starts as
        // available.
        if (level==-1) state = Mission2State.achievement;
        else state = Mission2State.available;
        // Remembered so that CompleteReset can return to it.
        initialState = state;
    }

    public void CompleteReset()
    {
        data.progress = 0;
        data.slotIndex = 0;
        // Goes through the state setter, so listeners follow the state it returns to.
        state = initialState;
    }

    public void SetData(Mission2Data data)
    {
        // Replaces the whole record, saved state included, without the state setter, so listeners
        // are left as they were.
        this._data = data;
    }

    #endregion
}
