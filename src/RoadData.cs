using UnityEngine;

/// <summary>
/// Per-tile flags; warningIcon is cleared once shown so it shows only once.
/// </summary>
public class RoadData : MonoBehaviour
{
    public bool spawn;
    public bool warningIcon;
    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
