/*
 * Flies a coin image to the target and, when it arrives, adds one to the game's coin count.
 */
using UnityEngine;

public class CoinMoveUI : MoveElementsUI
{
    public override void CreateObject(Vector3 worldPos)
    {
        CreateAndMove(
            worldPos,

            () =>
            {
                GameSettings.Game.Coins.Set(GameSettings.Game.Coins.Get() + 1);
            });
    }

    protected override void Disable()
    {
    }

    protected override void Enable()
    {
    }
}
