using UnityEngine;

/// <summary>
/// Holds the road prefabs; mapIndex in MapData is 1-based into mapPrefb.
/// </summary>
public class MapManager : MonoBehaviour
{
    public Transform[]  mapPrefb;
    public MapFiles[]   mapFiles;
    [HideInInspector]
    public Transform[]  mapIndex;

    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
