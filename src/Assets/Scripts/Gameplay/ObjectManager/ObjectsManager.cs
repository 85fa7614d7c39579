/*
 * Generic pool of prefab instances that also tracks live objects of type T in spawn order. Spawn
 * reuses the first inactive pooled object, or instantiates and pools a new one, then activates it.
 * Despawn only deactivates, so pooled objects are never removed. objectsOnScene is the queue that
 * subclasses fill and trim against maxObjectsOnScene, and nextPos is their shared placement
 * cursor. While enabled the manager is registered with GameSettings.Game, and the InitGame start
 * signal calls Reset, which rewinds nextPos and despawns everything queued.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectsManager<T> : MonoBehaviour where T : MonoBehaviour
{
    public Transform parent;
    public GameObject objectPrefab;

    public Vector3 defaultPos;
    public Vector3 defaultRotarion;
    public Vector3 distanceBetwenObjects;
    public bool initOnStart;

    public int startObjectsOnScene;
    public int maxObjectsOnScene = 4;

    protected List<GameObject> pool = new List<GameObject>();

    /// <summary>
    /// Oldest first; subclasses dequeue from the front to recycle.
    /// </summary>
    protected Queue<T> objectsOnScene = new Queue<T>();

    public Queue<T> ObjectsOnScene
    {
        get
        {
            return objectsOnScene;
        }

            
    }

    public int ObjectsCount
    {
        get
        {
            return objectsOnScene.Count;
        }
    }

    protected Vector3 nextPos;

    void Awake()
    {
        if (initOnStart)
        {
            Init();
        }
    }

   protected void Init()
    {
        // Prewarms the smaller of startObjectsOnScene and maxObjectsOnScene, so 6 and 4 create 4
        // inactive objects.
        for (int i = 0; i < startObjectsOnScene && i < maxObjectsOnScene; i++)
        {
            Instantiate().SetActive(false);
        }
    }

    public GameObject Spawn()
    {
        GameObject object4Spawn = null;

        for (int i = 0; i < pool.Count; i++)
        {
            // activeInHierarchy is also false when a parent is inactive, so such an object counts
            // as free.
            if (!pool[i].activeInHierarchy)
            {
                object4Spawn = pool[i];
                break;
            }
        }

        if (object4Spawn == null)
        {
            object4Spawn = Instantiate();
        }

        object4Spawn.SetActive(true);
        return object4Spawn;
    }

    public GameObject Spawn(Vector3 pos, Quaternion rot)
    {
        GameObject object4Spawn = Spawn();
        object4Spawn.transform.SetPositionAndRotation(pos, rot);
        return object4Spawn;
    }

    public void Despawn(GameObject o)
    {
        o.SetActive(false);
    }

    protected GameObject Instantiate()
    {
        // Each instance goes under parent and joins the pool for its lifetime.
        GameObject obj = Instantiate(objectPrefab, parent);
        pool.Add(obj);
        return obj;
    }

    public bool HasObjects
    {
        get
        {
            // Reports whether Spawn could reuse an object without instantiating; an empty pool
            // gives false.
            if (pool.Count == 0)
                return false;

            for (int i = 0; i < pool.Count; i++)
            {
                if (!pool[i].activeInHierarchy)
                    return true;
            }
            return false;
        }
    }

    #region signals
    void OnEnable()
    {
        GameSettings.Game.Register(this);
    }

    void OnDisable()
    {
        GameSettings.Game.Unregister(this);
    }

    public void OnStart_InitGame()
    {
        Reset();
    }

    protected virtual void ClearScene()
    {
        // Captured first because Dequeue shrinks the queue during the loop.
        int len = objectsOnScene.Count;
        for (int i = 0; i < len; i++)
        {
            T t = objectsOnScene.Dequeue();
            Despawn(t.gameObject);
        }
    }

    public virtual void Reset()
    {
        nextPos = defaultPos;

        ClearScene();
    }

    #endregion

    private void OnValidate()
    {
        // The inspector value is raised to at least 2, so 0 or 1 becomes 2.
        if (maxObjectsOnScene <= 1)
        {
            maxObjectsOnScene = 2;
        }
    }
}
