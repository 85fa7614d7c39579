// Stand-in for the SerializableCallback asset (an inspector-picked method): only the base class MissionCondition names.
public abstract class SerializableCallback<TReturn> {
}
