using UnityEngine;

/// <summary>
/// Car index carried by each selectable button for the select box.
/// </summary>
public class SelectPlayerCar : MonoBehaviour
{
    public int carIndex;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

   
}
