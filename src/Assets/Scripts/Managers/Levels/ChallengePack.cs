using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Challenge package storage
/// </summary>
[CreateAssetMenu(fileName = "ChallengePack", menuName = "GlassTube/Create/ChallengePack")]
public class ChallengePack : ScriptableObject {

    /// <summary>
    /// Pack description
    /// </summary>
    public LanguageController packDescription;

    /// <summary>
    /// Level pack complete reward. default 20 
    /// when player complete pack for first time
    /// </summary>
    public int reward = 20;

    /// <summary>
    /// Additional level pack complete reward.
    /// this reward receive after second and next complete of pack
    /// </summary>
    public int secondReward = 20;

    /// <summary>
    /// Challenges of pack
    /// </summary>
    public List<Challenge> levels = new List<Challenge>();
}
