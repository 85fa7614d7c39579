/*
 * An asset holding a list of missions, with no behaviour of its own.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "MissionsDatabase", menuName = "Missions/Missions database")]
public class MissionsDatabase : ScriptableObject
{
    public List<Mission> missions = new List<Mission>();
}
