/// <summary>
/// Which screen the game is on.
/// </summary>
public enum GAME_STAE {
	TITLE,
	SELECT_CAR,
	GAME,
	GAME_OVER
}
