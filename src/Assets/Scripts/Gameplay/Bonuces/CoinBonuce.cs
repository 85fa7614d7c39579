using UnityEngine;

/// <summary>
/// Класс монетки - звук и уничтожение при подборе
/// </summary>
public class CoinBonuce : Bonuce {

    /// <summary>
    /// Подбор - вызывается при столкновении монетки с объектом
    /// </summary>
    public override void CollectBonuce() {
        // The effect and sound are started before this object is destroyed.
        base.CollectBonuce();
        SoundManager.PlaySound("Coin");
        Destroy(gameObject);
    }

    /// <summary>
    /// Параметры монетки
    /// </summary>
    protected override void InitParameters() {
    }
}
