/*
 * Wraps log text in a rich-text colour tag built from the colour's red, green and blue; alpha is
 * dropped.
 */
using System;
using UnityEngine;

namespace DefaultUtility {
    /// <summary>
    /// Rich-text helpers for log messages.
    /// </summary>
    public static class StyledText {
        public static string SetColor(string text, Color color) {
            return string.Format("<color=#{0:X2}{1:X2}{2:X2}>{3}</color>", ToByte(color.r), ToByte(color.g), ToByte(color.b), text);
        }

        private static int ToByte(float c) {
            // For example, 0.5 scales to 127.5, which rounds to 128 and is written as 80.
            return (int)Math.Round(Math.Clamp(c, 0f, 1f) * 255f);
        }
    }
}
