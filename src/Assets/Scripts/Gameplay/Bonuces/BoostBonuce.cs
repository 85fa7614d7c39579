using UnityEngine;

public class BoostBonuce : Bonuce {

    /// <summary>
    /// Подбор буста - исчезновение буста
    /// </summary>
    public override void CollectBonuce() {
        // The base spawns the collect effect at this position before the object is destroyed.
        base.CollectBonuce();
        Destroy(gameObject);
    }

    /// <summary>
    /// Здесь нет параметров
    /// </summary>
    protected override void InitParameters() {

    }
}
