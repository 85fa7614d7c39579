/*
 * Empty marker component; EnvironmentManager spawns, queues and recycles objects carrying it.
 */
using UnityEngine;

public class EnvironmentController : MonoBehaviour
{
    
}
