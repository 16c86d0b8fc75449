using UnityEngine;

/// <summary>
/// Car sprites, indexed by car index.
/// </summary>
public class PlayerCarSpriteManager : MonoBehaviour
{
    public Sprite[] playerCarSprites;

    void Start()
    {

    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
