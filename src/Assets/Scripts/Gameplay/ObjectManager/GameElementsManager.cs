/*
 * Spawns game elements in a chain, with each element returning the position where the next one
 * starts, and recycles the oldest once maxObjectsOnScene are live. Reset restarts the chain at the
 * player's current position plus firstElementOffset and clears every live element. Each element is
 * reset before it goes back to the pool.
 */
using UnityEngine;

public class GameElementsManager : ObjectsManager<GameElementController>
{
    public Vector3 firstElementOffset;



    protected override void ClearScene()
    {
        // The count is captured first because Dequeue shrinks the queue inside the loop.
        int len = objectsOnScene.Count;

        for (int i = 0; i < len; i++)
        {
            GameElementController g = objectsOnScene.Dequeue();

            // Entries whose objects were destroyed compare equal to null under Unity's operator
            // and are dropped without a despawn.
            if (g != null && g.gameObject != null)
            {
                g.Reset();
                Despawn(g.gameObject);
            }
        }
    }

    public override void Reset()
    {
        nextPos = GameSettings.Player.Position.Get() + firstElementOffset;
        ClearScene();
    }

    public void DisableElements()
    {
        foreach (var i in objectsOnScene)
        {
            i.DisableCircles();
        }
    }

    public void CreateElement(Element e)
    {
        if (objectsOnScene.Count >= maxObjectsOnScene)
        {
            var go = objectsOnScene.Dequeue();

            if (go != null && go.gameObject != null)
            {
                go.Reset();
                Despawn(go.gameObject);
            }
        }

        GameElementController g = Spawn(nextPos, Quaternion.Euler(defaultRotarion)).GetComponent<GameElementController>();
        g.transform.SetParent(parent);
        objectsOnScene.Enqueue(g);

        // The element sets the next start position, so spacing comes from each element rather than
        // from distanceBetwenObjects.
        nextPos = g.InitGameElementController(e, nextPos);
    }
}
