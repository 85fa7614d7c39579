/*
 * Splash left by a wall death. On enable it takes the player's current color and grows its sprite
 * from startScale to finalScale. It also spawns a child particle effect that is destroyed after
 * particlesDuration.
 */
using UnityEngine;
using System.Collections;

public class PlayerSplash : MonoBehaviour
{
    public GameObject particlesDestroy;
    public SpriteRenderer sprite;
    public Vector3 finalScale;
    public Vector3 startScale;
    public float animationDuration;
    public float particlesDuration;

    void OnEnable()
    {
        if (sprite.gameObject.activeInHierarchy)
        {
            SetColor(GameSettings.Player.PlayerColor.Get());
            StartCoroutine(SetScale(animationDuration, startScale, finalScale));
        }
        if (particlesDestroy != null)
            Destroy(Instantiate(particlesDestroy,transform.position, Quaternion.identity, transform), particlesDuration);
    }

    public void SetColor(Color c)
    {
        sprite.color = c;
    }

    IEnumerator SetScale(float duration, Vector3 start, Vector3 final)
    {
        float t = 0;
        // t is advanced before each lerp, so the last pass has t past duration, and Vector3.Lerp
        // clamps so the scale ends exactly at final. With duration 0.5 and 0.2-second steps, the
        // fractions are 0.4, 0.8, then 1.0, and the loop stops.
        while (t <= duration)
        {
            t += Time.deltaTime;
            sprite.transform.localScale = Vector3.Lerp(start, final, t / duration);
            yield return null;
        }
    }
}
