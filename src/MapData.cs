/*
 * Serializable sprite list per index, plus a plain record describing one scrolling road segment.
 */
using UnityEngine;

[System.Serializable]
public class MapFiles
{
    public int index;
    public Sprite[] mapFiles;
}

public class MapData
{
    public int index;
    public string fileName;
    public int mapIndex;
    public bool spawn;
    public bool warningIcon;
}
