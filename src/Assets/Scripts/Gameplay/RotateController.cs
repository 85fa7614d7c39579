/*
 * Rolls elementsParent around its z axis from horizontal swipes. Swipe is subscribed in Awake and
 * acts only in the Started state. It adds a scaled amount to desiredRot, the target z angle.
 * Update eases the rotation toward that target with damping, clamping it between maxAngles.x and
 * maxAngles.y. In the Init state it eases toward the target once and then zeroes it. Respawn and
 * RestartGame signals snap the z angle and target back to zero and reset the skin.
 */
using UnityEngine;

public class RotateController : BothListener
{
    public float rotSpeed
    {
        get
        {
            return GameSettings.Data.player.rotateSpeed;
        }
    }

    public float damping
    {
        get
        {
            return GameSettings.Data.player.lerpSpeed;
        }
    }

    public InputController input;
    public SkinController skin;

    public Transform elementsParent;

    protected float sensetivity;

    private float desiredRot;

    private Quaternion newRotation;

    void Awake()
    {
        sensetivity = GameSettings.Data.player.inputSensetivity;

        input.SubscribeOnSwipe(Swipe);
    }

    void OnDestroy()
    {
        input.UnsubscribeOnSwipe(Swipe);
    }

    protected void Swipe(float dir)
    {
        if (GameSettings.Game.State.Get() == GameState.Started)
            Rotate(dir * sensetivity);
    }

    protected void Rotate(float intensity)
    {
        // Accumulates across frames. With rotSpeed 100, deltaTime 0.02, intensity 0.5 and SlowCoff
        // 1, desiredRot grows by 1 degree.
        desiredRot += rotSpeed * Time.deltaTime * intensity * GameSettings.Game.SlowCoff.Get();
    }

    #region
    protected void OnStart_Respawn()
    {
        ToStartPosition();
    }

    protected void OnStop_RestartGame()
    {
        ToStartPosition();
    }
    #endregion


    protected void ToStartPosition()
    {
        // Keeps the current x and y and zeroes only the roll.
        elementsParent.rotation = Quaternion.Euler(new Vector3(elementsParent.eulerAngles.x, elementsParent.eulerAngles.y, 0));
        desiredRot = 0;
        skin.InitPosition();
    }

    void Update()
    {
        if (GameSettings.Game.State.Get() == GameState.Init && GameSettings.Game.State.Get() != GameState.Paused)
        {
            elementsParent.rotation = Quaternion.Lerp(elementsParent.rotation, Quaternion.Euler(elementsParent.eulerAngles.x, elementsParent.eulerAngles.y, desiredRot), Time.deltaTime * damping);
            // Once zeroed, the parent eases back toward z 0 during Init.
            desiredRot = 0;
            return;
        }

        Quaternion rotation = Quaternion.Euler(elementsParent.eulerAngles.x, elementsParent.eulerAngles.y, desiredRot);

        // eulerAngles.z lies in [0, 360); this maps it to [-180, 180) so negative limits compare
        // correctly. For example, a desiredRot of -30 reads back as 330 and becomes -30.
        float curAngle = rotation.eulerAngles.z % 360;
        curAngle = curAngle < 180 ? curAngle : curAngle - 360;

        float maxRotAngle = 0;

        // Past a limit, the target and desiredRot snap to it. With maxAngles.y 45, a desiredRot of
        // 50 becomes 45, so it never stays beyond the limit for more than a frame.
        if (curAngle >= GameSettings.Data.player.maxAngles.y)
        {
            maxRotAngle = GameSettings.Data.player.maxAngles.y;
            rotation = Quaternion.Euler(new Vector3(elementsParent.eulerAngles.x, elementsParent.eulerAngles.y, maxRotAngle));
            desiredRot = maxRotAngle;
        }
        else if (curAngle <= GameSettings.Data.player.maxAngles.x)
        {
            maxRotAngle = GameSettings.Data.player.maxAngles.x;
            rotation = Quaternion.Euler(new Vector3(elementsParent.eulerAngles.x, elementsParent.eulerAngles.y, maxRotAngle));
            desiredRot = maxRotAngle;
        }

        // At damping 10 and deltaTime 0.02, the parent covers 20% of the remaining gap each frame.
        newRotation = Quaternion.Lerp(elementsParent.rotation, rotation, Time.deltaTime * damping);
        elementsParent.rotation = newRotation;
    }
}
