// Replacement for the UFPS event system (vp_*), written from the game's callers: messages bound to OnMessage_X methods.
using System;
using System.Reflection;

/// <summary>Send calls every registered OnMessage_X(), in registration order.</summary>
public class vp_Message : vp_Event {
    public delegate void Sender();

    public Sender Send;

    readonly Callbacks<Action> receivers = new Callbacks<Action>();

    public vp_Message() {
        Send = () => {
            foreach (Action receiver in receivers.ToArray()) {
                receiver();
            }
        };
    }

    internal override void Bind(object target) {
        receivers.Add(target, Callback<Action>(target, Member(target, "OnMessage_" + EventName) as MethodInfo));
    }

    internal override void Unbind(object target) {
        receivers.Remove(target);
    }
}

/// <summary>Send(value) calls every registered OnMessage_X(V value) or OnMessage_X(), in registration order.</summary>
public class vp_Message<V> : vp_Event {
    public delegate void Sender<T>(T value);

    public Sender<V> Send;

    readonly Callbacks<Action<V>> receivers = new Callbacks<Action<V>>();

    public vp_Message() {
        Send = value => {
            foreach (Action<V> receiver in receivers.ToArray()) {
                receiver(value);
            }
        };
    }

    internal override void Bind(object target) {
        MethodInfo method = Member(target, "OnMessage_" + EventName) as MethodInfo;
        Action withoutValue = method != null && method.GetParameters().Length == 0 ? Callback<Action>(target, method) : null;
        receivers.Add(target, withoutValue != null ? value => withoutValue() : Callback<Action<V>>(target, method));
    }

    internal override void Unbind(object target) {
        receivers.Remove(target);
    }
}
