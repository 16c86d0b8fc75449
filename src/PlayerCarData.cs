using UnityEngine;

/// <summary>
/// One row of player-car settings: name, price in mileage and description for the car picker.
/// </summary>
public class PlayerCarData{
	public int index;
	public string carName;
	public int coinPoint;
	public string des;
}
