using UnityEngine;

/// <summary>
/// Static shortcuts to the managers on this object, set when it wakes, before any Start reads them.
/// </summary>
public class XManager : MonoBehaviour {
	public static UIManager UI;
	public static PlayerState State;
	public static ScrollManager Scroll;
	public static GameManager Game;
	public static SoundManager Sound;

	void Awake () {
		UI = GetComponent<UIManager> ();
		State = GetComponent<PlayerState> ();
		Scroll = GetComponent<ScrollManager> ();
		Game = GetComponent<GameManager> ();
		Sound = GetComponent<SoundManager> ();
	}
}
