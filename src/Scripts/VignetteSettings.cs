/*
 * Inspector settings for the vignette effect: its colour, alphas for the off, on and pulse states,
 * phase duration ratios and the pulse count.
 */
using System;
using UnityEngine;

[Serializable]
public class VignetteSettings
{
    public Color vignetteColor;
    public float vignetteDisableAlpha;
    [Header("Соотношение продолжительности у вигнетты(появление, пребывание в замедленном состоянии, пульсация, возвращение в нормальное состояние)")]
    public ValuesStringSplitter vignetteSettings;
    [Header("Сколько раз моргнет вигнетта перед отключением")]
    public int vignettePulseCount = 3;
    [Header("Какая альфа будет у вигнетты при пульсации")]
    public float vignetteEnableAlpha = 1;
    /// <summary>
    /// Alpha reached at the peak of each pulse.
    /// </summary>
    public float vignettePulseAlpha = 0.5f;
}
