/*
 * Holds one enemy car's settings; EnemyCar.SetPlayerCar reads its weight, scale, collider offset
 * and size by its position in the list.
 */
using UnityEngine;

public class EnemyCarData{
	public int index;
	public string carName;
	public float speed;
	public float weight;
	public float scaleX;
	public float scaleY;
	public float offsetX;
	public float offsetY;
	public float sizeX;
	public float sizeY;
    public int point;
}
