/*
 * Empty abstract subclass of AbstractScreen that declares no members of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class TrainingScreen : AbstractScreen
{
}
