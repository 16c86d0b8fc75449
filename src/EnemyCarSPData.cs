/*
 * Holds one special car's settings, the same fields as EnemyCarData plus a type number.
 */
using UnityEngine;

public class EnemyCarSPData{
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
	public int type;
}
