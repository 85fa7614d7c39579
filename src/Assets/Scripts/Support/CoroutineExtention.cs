using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Small coroutines: run an action later on a MonoBehaviour, or call a step with 0..1 over a duration.
/// </summary>
public static class CoroutineExtention {
    /// <summary>Starts on owner a coroutine that runs action after delay (scaled) seconds; returns it for StopCoroutine.</summary>
    public static IEnumerator WaitAndStart(this MonoBehaviour owner, float delay, Action action) {
        IEnumerator routine = WaitAndRun(delay, action);
        owner.StartCoroutine(routine);
        return routine;
    }

    /// <summary>Starts on owner a coroutine that runs action at the end of the frame.</summary>
    public static IEnumerator WaitEndOfFrameAndStart(this MonoBehaviour owner, Action action) {
        IEnumerator routine = WaitEndOfFrameAndRun(action);
        owner.StartCoroutine(routine);
        return routine;
    }

    /// <summary>Calls step with 0..1 over duration (scaled) seconds, ending with 1.</summary>
    public static IEnumerator Lerp(float duration, Action<float> step) {
        for (float t = 0f; t < duration; t += Time.deltaTime) {
            step(t / duration);
            yield return null;
        }
        step(1f);
    }

    private static IEnumerator WaitAndRun(float delay, Action action) {
        yield return new WaitForSeconds(delay);
        action();
    }

    private static IEnumerator WaitEndOfFrameAndRun(Action action) {
        yield return new WaitForEndOfFrame();
        action();
    }
}
