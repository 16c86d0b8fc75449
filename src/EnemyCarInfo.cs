using UnityEngine;

/// <summary>
/// Holds the weight SetPlayerCar copies here.
/// </summary>
public class EnemyCarInfo : MonoBehaviour {
	public float weight = 10f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
