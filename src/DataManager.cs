using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Reads the road layout, traffic-car and player-car rows from Resources and holds the scene's map
/// and sprite managers.
/// </summary>
public class DataManager : MonoBehaviour {
	public static DataManager Instance;

	public MapManager mapManager;
	public EnemyCarSpriteManager enemyCarSpriteManager;
	public PlayerCarSpriteManager playerCarSpriteManager;

	public List<MapData> mapDatas;
	public List<EnemyCarData> EnemyCarDatas;
	public List<PlayerCarData> PlayerCarDatas;

	void Awake () {
		Instance = this;

		mapDatas = ReadRows ("MapData", c => new MapData {
			index = int.Parse (c [0]), fileName = c [1], mapIndex = int.Parse (c [2]), spawn = c [3] == "1", warningIcon = c [4] == "1"
		});
		EnemyCarDatas = ReadRows ("EnemyCarData", c => new EnemyCarData {
			index = int.Parse (c [0]), carName = c [1], speed = F (c [2]), weight = F (c [3]), scaleX = F (c [4]), scaleY = F (c [5]),
			offsetX = F (c [6]), offsetY = F (c [7]), sizeX = F (c [8]), sizeY = F (c [9]), point = int.Parse (c [10])
		});
		PlayerCarDatas = ReadRows ("PlayerCarData", c => new PlayerCarData {
			index = int.Parse (c [0]), carName = c [1], coinPoint = int.Parse (c [2]), des = c [3]
		});
	}

	/// <summary>
	/// A CSV file: a header line, then one row a line.
	/// </summary>
	List<T> ReadRows<T> (string fileName, System.Func<string[], T> row) {
		List<T> rows = new List<T> ();
		string[] lines = Resources.Load<TextAsset> (fileName).text.Split ('\n');
		for (int i = 1; i < lines.Length; i++) {
			string line = lines [i].Trim ();
			if (line.Length > 0) {
				rows.Add (row (line.Split (',')));
			}
		}
		return rows;
	}

	static float F (string value) {
		return float.Parse (value, CultureInfo.InvariantCulture);
	}
}
