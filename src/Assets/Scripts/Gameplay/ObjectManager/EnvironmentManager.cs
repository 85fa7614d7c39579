/*
 * Keeps a rolling strip of environment pieces ahead of the player along z, reusing the
 * ObjectsManager pool. Start takes the spacing from the prefab renderer's z size when it has one,
 * then places startObjects pieces from defaultPos. Each FixedUpdate adds the next piece once the
 * player's z reaches createNextPosition. That point trails the newest piece, so about
 * maxObjectsBackward pieces stay behind the player.
 */
using UnityEngine;

public class EnvironmentManager : ObjectsManager<EnvironmentController>
{
    public bool despawnWithoutDisable;
    public int maxObjectsBackward = 1;
    public int startObjects;

    protected Vector3 createNextPosition;

    void Start()
    {
        Renderer r = objectPrefab.GetComponent<Renderer>();

        if (r != null)
            distanceBetwenObjects = new Vector3(0, 0, r.bounds.size.z);


        Enable();
    }

    public virtual void Disable()
    {

    }

    public virtual void Enable()
    {
        // More start pieces than the limit would only recycle the first ones.
        if (startObjects > maxObjectsOnScene)
            startObjects = maxObjectsOnScene;

        nextPos = defaultPos;

        InitStartObjects();
    }

    protected void InitStartObjects()
    {
        if (!GameSettings.Data.gameplay.enableEnvironment)
            return;

        for (int i = 0; i < startObjects; i++)
        {
            CreateNextEnvironment();
        }
    }

    public void CreateNextEnvironment()
    {
        // At capacity, the oldest piece is either moved straight to nextPos and re-queued, or
        // deactivated so the spawn below can reuse it from the pool.
        if (objectsOnScene.Count >= maxObjectsOnScene)
        {

            var go = objectsOnScene.Dequeue();

            if (despawnWithoutDisable)
            {
                go.transform.position = nextPos;
                objectsOnScene.Enqueue(go);
            }
            else
            {
                Despawn(go.gameObject);
            }
        }

        // After a move the queue is still full and nothing spawns; after a despawn this
        // reactivates a pooled object.
        if (objectsOnScene.Count < maxObjectsOnScene)
        {
            EnvironmentController go = Spawn(nextPos, Quaternion.Euler(defaultRotarion)).GetComponent<EnvironmentController>();
            go.transform.SetParent(parent);
            objectsOnScene.Enqueue(go);
        }

        nextPos += distanceBetwenObjects;
        // Example: spacing 10, limit 4, maxObjectsBackward 1, pieces at z 0, 10, 20 and 30 give
        // nextPos 40. The trigger is 40 - 10 * 3 = 10, so the next piece is made when the player
        // reaches the second piece.
        createNextPosition = nextPos - distanceBetwenObjects * (objectsOnScene.Count - maxObjectsBackward);
    }


    void FixedUpdate()
    {
        if (!GameSettings.Data.gameplay.enableEnvironment)
            return;

        // Checked once per FixedUpdate, so at most one piece is added per physics step.
        if (GameSettings.Player.Position.Get().z >= createNextPosition.z)
        {
            CreateNextEnvironment();
        }
    }
}
