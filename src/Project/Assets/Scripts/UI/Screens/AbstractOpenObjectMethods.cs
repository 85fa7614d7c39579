/// <summary>
/// Decides how a paid thing (a continue, a shield) can be had now: for coins, for a rewarded video, or not at all.
/// </summary>
public abstract class AbstractOpenObjectMethods : Singletone<AbstractOpenObjectMethods>
{
    public abstract GetObjectType AvailableGetType(GetMethodSettings settings);
}
