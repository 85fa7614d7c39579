/*
 * A serializable callback that returns bool and adds nothing to its base.
 */
using System;

[Serializable]
public class MissionCondition : SerializableCallback<bool>
{
    
}
