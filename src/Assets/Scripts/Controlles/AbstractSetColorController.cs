/*
 * Base for palette-driven color setters; GlobalColorController fills in switchColorTime and calls
 * SetColor with the new palette first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class AbstractSetColorController : MonoBehaviour
{
  [HideInInspector]
  public float switchColorTime;
  protected IEnumerator coroutine;
  public abstract void SetColor(Palette prev, Palette next);
}
