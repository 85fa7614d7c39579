/*
 * Root component of a level segment prefab. When the player enters its trigger it fires the game's
 * PrefabElementComplete signal. Every frame it ticks its attached modifications. It also reports
 * its length along z for placement, shows or hides its bridge objects for boost, and picks the
 * spawn point nearest the player along z for respawning.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class ElementPrefabController : MonoBehaviour
{
    public BoxCollider endElementGate;
    public Renderer[] mainRenderers;
    public List<ElementType> allowedTypes = new List<ElementType>();
    public List<ElementModification> modifications = new List<ElementModification>();

    public List<RespawnElement> spawnPoints = new List<RespawnElement>();
    public List<BridgeElement> bridges = new List<BridgeElement>();
    public Complexity complexity;

    public void ElementComplete()
    {
        GameSettings.Game.PrefabElementComplete.Start(0);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            ElementComplete();
        }
    }

    /// <summary>
    /// Null entries are skipped, so a destroyed or unassigned modification does not stop the rest
    /// from animating.
    /// </summary>
    void Update()
    {
        for (int e = 0; e < modifications.Count; e++)
            if(modifications[e]!=null)
                modifications[e].Action();
    }

    public float Size
    {
        get
        {
            // Adds up each main renderer's world-space z extent, treating the pieces as laid end
            // to end: renderers 10 and 5 deep give 15.
            float result = 0;
           
            for (int r = 0; r < mainRenderers.Length; r++)
            {
                result += mainRenderers[r].bounds.size.z;
            }
            return result;
        }
    }

    public bool BoostState
    {
        set
        {
            for(int b = 0; b<bridges.Count; b++)
            {
                bridges[b].gameObject.SetActive(value);
            }
        }
    }

    public Vector3 RespawnPoint
    {
        get
        {
            //Process spanwn point
            Vector3 playerPosition = GameSettings.Player.Position.Get();
            Vector3 resultPoint = new Vector3(0, 0, float.MaxValue);
            float smallerDistance = float.MaxValue;
            for (int s = 0; s < spawnPoints.Count; s++)
            {
                // Only the z distance counts, so spawn points are compared by how far along the
                // tube they are, not by x or y.
                float distance = Mathf.Abs(spawnPoints[s].transform.position.z - playerPosition.z);
                if (distance < smallerDistance)
                {
                    smallerDistance = distance;
                    resultPoint = spawnPoints[s].transform.position;
                }
                
            }

            // With no spawn points the loop never runs, and the player's own position is returned.
            if (spawnPoints.Count == 0)
                return playerPosition;
            else
                return resultPoint;
           
        }
    }
}
