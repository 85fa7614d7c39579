// Replacement for the UFPS event system (vp_*), written from the game's callers: the handler that holds the events.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The derived class declares vp_Value/vp_Activity/vp_Message fields; they are created and named after their field
/// as soon as the handler is constructed, so listeners may register before or after the handler's Awake.
/// Register(obj) binds obj's OnValue_X, OnStart_X, OnStop_X, CanStart_X and OnMessage_X members to the event X.
/// </summary>
public abstract class vp_EventHandler : MonoBehaviour {
    static readonly Dictionary<Type, FieldInfo[]> eventFields = new Dictionary<Type, FieldInfo[]>();

    protected vp_EventHandler() {
        Events();
    }

    protected virtual void Awake() {
    }

    /// <summary>Binds the target's members; registering an object again first drops its old bindings.</summary>
    public void Register(object target) {
        Unregister(target);
        foreach (vp_Event e in Events()) {
            e.Bind(target);
        }
    }

    public void Unregister(object target) {
        foreach (vp_Event e in Events()) {
            e.Unbind(target);
        }
    }

    // Read from the fields each time: Instantiate may have replaced the event objects of a copied handler.
    vp_Event[] Events() {
        Type type = GetType();
        if (!eventFields.TryGetValue(type, out FieldInfo[] fields)) {
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != typeof(vp_EventHandler); t = t.BaseType) {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    if (typeof(vp_Event).IsAssignableFrom(field.FieldType)) {
                        list.Add(field);
                    }
                }
            }
            fields = list.ToArray();
            eventFields.Add(type, fields);
        }
        vp_Event[] events = new vp_Event[fields.Length];
        for (int i = 0; i < fields.Length; i++) {
            vp_Event e = (vp_Event)fields[i].GetValue(this);
            if (e == null) {
                e = (vp_Event)Activator.CreateInstance(fields[i].FieldType);
                fields[i].SetValue(this, e);
            }
            e.EventName = fields[i].Name;
            events[i] = e;
        }
        return events;
    }
}
