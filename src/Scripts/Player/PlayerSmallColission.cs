/*
 * Spawns a pooled particle effect at a given point and returns it to the pool after lifetime
 * seconds.
 */
using UnityEngine;

public class PlayerSmallColission : Singletone<PlayerSmallColission>
{
    public float distance = 1;
    public float lifetime = 1;
    public ParticlesPool pool;

    public void CreateEffect(Vector3 pos)
    {
        var ob = pool.Spawn(pos, Quaternion.identity);
        this.WaitAndStart(lifetime, () => { pool.Despawn(ob); });
    }
}
