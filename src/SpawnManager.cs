using UnityEngine;

/// <summary>
/// Spawning hook.
/// </summary>
public class SpawnManager : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

}
