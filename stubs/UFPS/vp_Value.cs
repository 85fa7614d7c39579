// Replacement for the UFPS event system (vp_*), written from the game's callers: a value bound to OnValue_X properties.
using System.Reflection;

/// <summary>
/// Get/Set call the getter/setter of the last registered object that has them; unbound, Get gives default(V) and Set does nothing.
/// </summary>
public class vp_Value<V> : vp_Event {
    public delegate T Getter<T>();
    public delegate void Setter<T>(T value);

    public Getter<V> Get;
    public Setter<V> Set;

    readonly Callbacks<Getter<V>> getters = new Callbacks<Getter<V>>();
    readonly Callbacks<Setter<V>> setters = new Callbacks<Setter<V>>();

    public vp_Value() {
        Get = () => {
            Getter<V> get = getters.Last;
            return get == null ? default(V) : get();
        };
        Set = value => setters.Last?.Invoke(value);
    }

    internal override void Bind(object target) {
        PropertyInfo property = Member(target, "OnValue_" + EventName) as PropertyInfo;
        if (property == null || property.PropertyType != typeof(V)) {
            return;
        }
        getters.Add(target, Callback<Getter<V>>(target, property.GetGetMethod(true)));
        setters.Add(target, Callback<Setter<V>>(target, property.GetSetMethod(true)));
    }

    internal override void Unbind(object target) {
        getters.Remove(target);
        setters.Remove(target);
    }
}
