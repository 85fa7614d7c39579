/*
 * Drives timed animation: Action() first counts down actionDelay, then advances elapsed time each
 * frame and hands subclasses a progress value that either bounces between 0 and 1 or runs once to
 * 1 and then stops.
 */
using UnityEngine;

public abstract class ElementModification : TypedElement
{
    public bool enableOnStart = true;
    public bool loop = true;
    public float duration = 1;
    public float actionDelay; //Задержка перед запуском
    protected float currentDuration = 0;

    public abstract void Action(float f);
    
    public virtual void Action()
    {
        if (!enableOnStart)
            return;

        if(actionDelay>0)
        {
            actionDelay -= Time.deltaTime;
            return;
        }

        currentDuration += Time.deltaTime;
        float n = 0;
        if (loop)
        {
            // Duration 2 and elapsed 3: PingPong returns 1, so n is 0.5.
            n = Mathf.PingPong(currentDuration, duration) / duration;
        }
        else
        {
            n = currentDuration / duration;
            if (n >= 1)
                enableOnStart = false;
        }
        Action(n);
    }

    public virtual void Enable()
    {
        currentDuration = 0;
        enableOnStart = true;
    }
}
