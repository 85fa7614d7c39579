/*
 * Coin segment. When the alive player enters its trigger, it plays a sound, starts a UI coin
 * effect at the coin model's position and destroys itself.
 */
using GameElementsSegment;
using UnityEngine;

public class CoinController : SegmentController
{
    public Transform coinModel;

    private void OnTriggerEnter(Collider other)
    {

        if (GameSettings.Player.State.Get() != PlayerState.Alive)
            return;

        if (other.gameObject.tag == "Player")
        {
            SoundManager.PlaySound("Coin");
            FindObjectOfType<CoinMoveUI>().CreateObject(coinModel.position);
            Debug.LogError("Remove find obj");
            Destroy(gameObject);
        }
    }
}
