/*
 * Lays out a level along the z axis. Segment prefabs are instantiated end to end from nextPos, and
 * tube pieces come from a reusable pool, added in batches as the player nears the end of what was
 * built. In a normal level only segments before the player's view limit start visible, and
 * completions hide earlier segments and reveal later ones. In infinity mode a fixed number of
 * segments cycles, each completion adding one ahead and destroying the oldest. Reset sets nextPos
 * from the player and clears the old level, so it comes before each generation call.
 */
using System.Collections.Generic;
using UnityEngine;
using GameLevel;
using EasyButtons;
using System.Text;

//Генерация оболочки
public class LevelPrefabGenerator : Singletone<LevelPrefabGenerator>
{
    [Header("Environment")]
    public Transform environmentParent;
    public GameObject tubePrefab;
    public Vector3 tubeOffset;

    /// <summary>
    /// Tubes pre-created at Awake, tubes placed per batch, and how far before the last built point
    /// the next batch is triggered.
    /// </summary>
    public int countInitedOnStart = 6;
    public int countGenerateOntrigger = 3;
    public float generateBeforeLevelEndDistance = 100;

    [Header("EndLevel")]
    public GameObject endLevelPrefab;

    [Space]
    public Transform parent;
    public Vector3 startOffset;
    public float showedDistance; //Показанная дистанция
    public int hideElementsAfterComplete = 2; //Элементы, которые скрываются после прохождения

    [Header("Infinity")]
    public int infinityElementsOnScene = 10;
    public int generateNextInfinity = 3;
    protected List<ElementPrefabController> infinityPrefabs;
    /// <summary>
    /// Only ever grows; taken modulo the prefab count, it picks the next infinity prefab in order.
    /// </summary>
    protected int infinityElementsCount = 0;

    protected List<GameObject> tubesPool = new List<GameObject>();
    protected bool enableEnvironmentGeneration = false;
    protected Vector3 generateEnvPosition = new Vector3();

    protected float envLength = 0;
    protected Vector3 nextPos = new Vector3();

    protected List<ElementPrefabController> objectsOnScene = new List<ElementPrefabController>();

    /// <summary>
    /// Indexes into objectsOnScene: showedCount is the next segment to activate, hidedCount the
    /// next to deactivate, completedCount how many the player has finished.
    /// </summary>
    protected int showedCount, hidedCount, completedCount;

    /// <summary>
    /// Segments generated beyond this z start hidden.
    /// </summary>
    protected float PlayerViewLimit => GameSettings.Player.Position.Get().z + showedDistance;

    private void Awake()
    {
        InitEnvironment();
    }

    protected Vector3 startLevelPosition, finishLevelPosition;
    protected GameObject endOfLevel;
    public void Reset()
    {
        nextPos = GameSettings.Player.Position.Get() + startOffset;

        enableEnvironmentGeneration = false;
        showedCount = 0;
        hidedCount = 0;
        completedCount = 0;
        infinityElementsCount = 0;

        ClearScene();
    }

    public void ClearScene()
    {
        for (int o = 0; o < objectsOnScene.Count; o++)
            Destroy(objectsOnScene[o].gameObject);

        objectsOnScene.Clear();

        HideTubes();
        HideEndLevel();
    }

    public void GenerateLevel(List<ElementPrefabController> prefabs, bool isInfinity)
    {
        if (!isInfinity)
            GenerateSingleLevel(prefabs);
        else
            GenerateInfinityLevel(prefabs);
    }

    protected void GenerateSingleLevel(List<ElementPrefabController> prefabs)
    {
        // Places one tube a tube length behind the first segment, covering the stretch just before
        // the level start.
        Spawn(new Vector3(nextPos.x, nextPos.y, nextPos.z - envLength) + tubeOffset, Quaternion.identity);

        StringBuilder generatedLevel = new StringBuilder();
        GameSettings.Game.PrefabModeLevelStartPos.Set(GameSettings.Player.transform.position.z);
      
        for (int i = 0; i < prefabs.Count; i++)
        {
            ElementPrefabController go = Instantiate(prefabs[i], nextPos, Quaternion.identity, parent);

            if (go == null)
                continue;

            string log = string.Format("Dev : generate element({0}, {1})", go.name, go.complexity);
            DevLogs.LogData(log);
            generatedLevel.AppendLine(log);
            objectsOnScene.Add(go);

            // Segments starting before the view limit are activated in order through Show, which
            // advances showedCount; the rest wait inactive until ElementComplete reveals them.
            if (nextPos.z < PlayerViewLimit)
            {
                Show();
            }
            else
            {
                go.gameObject.SetActive(false);
            }

            // Each segment starts where the previous one ended: sizes 20 and 30 from z 0 place
            // segments at 0 and 20 and leave nextPos at 50.
            nextPos += new Vector3(0, 0, go.Size);
        }

        GameSettings.Game.GeneratedLevelInfo.Set(generatedLevel.ToString());

        //Создание завершения уровня.
        InitEndLevel(nextPos);

        GameSettings.Game.PrefabModeLevelFinishPos.Set(nextPos.z);

        // Runs after every segment exists, so all bridges are turned off.
        BoostState = false;

        GenerateeNextEnvironment();

        Vector3 pos = objectsOnScene[objectsOnScene.Count - 1].transform.position - new Vector3(0, 0, generateBeforeLevelEndDistance);

        // A trigger point already behind the player is moved one tube length ahead; otherwise
        // CreateNextEnvironment would fire on the next physics step.
        if (pos.z <= GameSettings.Player.Position.Get().z)
            pos.z = GameSettings.Player.Position.Get().z + envLength;

        generateEnvPosition = pos;
        enableEnvironmentGeneration = true;
    }

    protected void GenerateInfinityLevel(List<ElementPrefabController> prefabs)
    {
        // Kept so later completions can go on cycling through it.
        infinityPrefabs = prefabs;
        Spawn(new Vector3(nextPos.x, nextPos.y, nextPos.z - envLength) + tubeOffset, Quaternion.identity);

        Debug.Log("Infinity generation");

        GameSettings.Game.PrefabModeLevelStartPos.Set(GameSettings.Player.transform.position.z);

        for (int i = 0; i < infinityElementsOnScene; i++)
        {
            GenerateInfinityElement();
        }

        BoostState = false;

        Vector3 pos = objectsOnScene[objectsOnScene.Count - 1].transform.position - new Vector3(0, 0, generateBeforeLevelEndDistance);


        if (pos.z <= GameSettings.Player.Position.Get().z)
            pos.z = GameSettings.Player.Position.Get().z + envLength;

        generateEnvPosition = pos;
        enableEnvironmentGeneration = true;
    }

    protected ElementPrefabController GenerateInfinityElement(bool removeFirst = false)
    {
        // Prefabs are taken in order and wrap: with 3 prefabs, the 4th call uses the first again.
        ElementPrefabController go = Instantiate(infinityPrefabs[infinityElementsCount++ % infinityPrefabs.Count], nextPos, Quaternion.identity, parent);

        nextPos += new Vector3(0, 0, go.Size);
        objectsOnScene.Add(go);
        go.BoostState = false;

        // Removing the oldest after adding keeps the number of segments on scene constant.
        if (removeFirst)
        {
            Destroy(objectsOnScene[0].gameObject);
            objectsOnScene.RemoveAt(0);
        }

        return go;
    }

    public void ElementComplete(bool isInfinity)
    {
        completedCount++;
        // Nothing changes until hideElementsAfterComplete segments are done; after that each
        // completion hides the oldest shown segment and shows the next one, a sliding window.
        if (completedCount >= hideElementsAfterComplete)
        {
            if (!isInfinity)
            {
                Hide();
                Show();
            }
            else
            {
                GenerateInfinityElement(true);
            }
        }
    }

    public void Show()
    {
        // Does nothing once every generated segment has been shown.
        if (showedCount < objectsOnScene.Count)
        {
            objectsOnScene[showedCount].gameObject.SetActive(true);
            ElementPrefabController o = objectsOnScene[showedCount];
            DevLogs.LogData(string.Format("Dev: level:{0} element:{1},{2} ", GameSettings.Game.CurrentLevelNumber.Get() + 1, showedCount, o.complexity));
            showedCount++;
        }
    }

    public void Hide(bool remove = false)
    {
        if (!remove)
        {
            objectsOnScene[hidedCount].gameObject.SetActive(false);
            hidedCount++;
        }
    }

    public Vector3 RespawnPoint
    {
        get
        {
            // Infinity mode asks every segment for its respawn point and keeps the one closest to
            // the player in 3D; the far starting value only survives if there are no segments.
            if (GameSettings.Game.Mode.Get() == GameMode.Infinity)
            {
                Vector3 result = new Vector3(10000, 10000, 10000);
                Vector3 playerPos = GameSettings.Player.Position.Get();
                for (int e = 0; e < objectsOnScene.Count; e++)
                {
                    Vector3 r = objectsOnScene[e].RespawnPoint;
                    if (Mathf.Abs((r - playerPos).magnitude) < Mathf.Abs((result - playerPos).magnitude))
                        result = r;
                }

                return result;
            }
            else
            {
                // Otherwise the point comes from the first uncompleted segment, or the origin once
                // all are completed.
                if(completedCount < objectsOnScene.Count)
                    return objectsOnScene[completedCount].RespawnPoint;
                else
                    return Vector3.zero;

            }
        }
    }

    public bool BoostState
    {
        set
        {
            for (int b = 0; b < objectsOnScene.Count; b++)
            {
                objectsOnScene[b].BoostState = value;
            }
        }
    }

    private void FixedUpdate()
    {
        // Tubes are not extended here in infinity mode.
        if (GameSettings.Game.Mode.Get() == GameMode.Infinity)
            return;

        CreateNextEnvironment();
    }

    protected void InitEnvironment()
    {
        for (int t = 0; t < countInitedOnStart; t++)
        {
            GameObject go = Instantiate();
            Despawn(go);
        }

        // Tube length is measured from the first pooled tube's renderer and used as the spacing
        // for every tube, so at least one tube must be pre-created.
        envLength = tubesPool[0].GetComponent < Renderer>().bounds.size.z;
    }

    protected void CreateNextEnvironment()
    {
        if (GameSettings.Player.Position.Get().z >= generateEnvPosition.z)
        {
            // Tubes more than two tube lengths behind the player go back to the pool before the
            // next batch reuses them.
            DespawnAllBackward(GameSettings.Player.Position.Get().z - envLength*2);

            GenerateeNextEnvironment();
        }
    }

    protected void GenerateeNextEnvironment()
    {
        for (int t = 0; t < countGenerateOntrigger; t++)
        {
            Spawn(nextPos, Quaternion.identity);
            nextPos += new Vector3(0, 0, envLength);
        }

        // With nextPos.z 300 and distance 100, the next batch fires when the player reaches z 200.
        generateEnvPosition = nextPos - new Vector3(0, 0, generateBeforeLevelEndDistance);
    }

    protected void DespawnAllBackward(float maxZ)
    {
        for (int t = 0; t < tubesPool.Count; t++)
        {
            if (tubesPool[t].activeInHierarchy)
                if (tubesPool[t].transform.position.z < maxZ)
                    Despawn(tubesPool[t]);
        }
    }

    protected void HideTubes()
    {
        for (int t = 0; t < tubesPool.Count; t++)
        {
            if (tubesPool[t].activeInHierarchy)
                Despawn(tubesPool[t]);
        }
    }

    public GameObject Spawn()
    {
        GameObject result = null;
        // Reuses the first inactive tube; the pool grows only when every tube is in use.
        for (int t = 0; t < tubesPool.Count; t++)
        {
            if (!tubesPool[t].activeInHierarchy)
            {
                result = tubesPool[t];
                break;
            }
        }

        if (result == null)
            result = Instantiate();

        result.SetActive(true);
        return result;
    }

    public GameObject Spawn(Vector3 pos, Quaternion rot)
    {
        GameObject result = Spawn();
        result.transform.SetPositionAndRotation(pos, rot);
        return result;
    }

    public void Despawn(GameObject o)
    {
        o.SetActive(false);
    }

    protected GameObject Instantiate()
    {
        GameObject go = Instantiate(tubePrefab, environmentParent);
        tubesPool.Add(go);
        return go;
    }

    public void InitEndLevel(Vector3 position)
    {
        // The end-of-level object is created once and moved for later levels.
        if (endOfLevel == null)
            endOfLevel = Instantiate(endLevelPrefab, environmentParent);

        endOfLevel.transform.position = position;
        endOfLevel.SetActive(true);
    }

    public void HideEndLevel()
    {
        if (endOfLevel != null)
            endOfLevel.SetActive(false);
    }
}
