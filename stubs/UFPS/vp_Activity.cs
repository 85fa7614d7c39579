// Replacement for the UFPS event system (vp_*), written from the game's callers: an activity bound to OnStart_X/OnStop_X/CanStart_X.
using System;
using System.Reflection;

/// <summary>
/// Start marks the activity active and calls every OnStart_X; Stop marks it inactive and calls every OnStop_X.
/// Starting an active activity (or stopping an inactive one) does nothing. No caller passes a duration.
/// </summary>
public class vp_Activity : vp_Event {
    readonly Callbacks<Action> onStart = new Callbacks<Action>();
    readonly Callbacks<Action> onStop = new Callbacks<Action>();
    readonly Callbacks<Func<bool>> canStart = new Callbacks<Func<bool>>();

    public bool Active { get; set; }

    /// <summary>
    /// Both durations are ignored here. UFPS uses them to keep an activity active, or stopped, for
    /// at least that long.
    /// </summary>
    public void Start(float forcedActiveDuration = 0) {
        if (Active) {
            return;
        }
        Active = true;
        foreach (Action callback in onStart.ToArray()) {
            callback();
        }
    }

    public void Stop(float forcedPauseDuration = 0) {
        if (!Active) {
            return;
        }
        Active = false;
        foreach (Action callback in onStop.ToArray()) {
            callback();
        }
    }

    /// <summary>False if any CanStart_X says no; else starts (when asked to) and gives true.</summary>
    public bool TryStart(bool startIfAllowed = true) {
        foreach (Func<bool> condition in canStart.ToArray()) {
            if (!condition()) {
                return false;
            }
        }
        if (startIfAllowed) {
            Start();
        }
        return true;
    }

    internal override void Bind(object target) {
        onStart.Add(target, Callback<Action>(target, Member(target, "OnStart_" + EventName) as MethodInfo));
        onStop.Add(target, Callback<Action>(target, Member(target, "OnStop_" + EventName) as MethodInfo));
        canStart.Add(target, Callback<Func<bool>>(target, Member(target, "CanStart_" + EventName) as MethodInfo));
    }

    internal override void Unbind(object target) {
        onStart.Remove(target);
        onStop.Remove(target);
        canStart.Remove(target);
    }
}
