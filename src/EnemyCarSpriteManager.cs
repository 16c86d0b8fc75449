using UnityEngine;

/// <summary>
/// Sprites indexed like the traffic data rows; SetPlayerCar reads up to index 19.
/// </summary>
public class EnemyCarSpriteManager : MonoBehaviour {
	public Sprite[] enemyCarSprites;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
