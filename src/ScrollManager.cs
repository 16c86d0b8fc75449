/*
 * Scrolls an endless road built from three segment instances kept in a ring buffer. InitCreateRoad
 * stacks the first three map entries gapValue apart. Each frame Update moves the segments down,
 * and when the oldest falls below -gapValue it is destroyed and CreateRoad places the next map
 * entry above the newest. Distance, the current tile and the warning icon are derived along the
 * way and read by other managers.
 */
using UnityEngine;

public class ScrollManager : MonoBehaviour {
    [HideInInspector]
    public bool scrollOk;

	public float roadDistance;
    public float roadCoin;
    public int  roadCoinUp;
    private Transform[] roads;

    [HideInInspector]
    public int roadCount;
    [HideInInspector]
    public float scrollSpeed = 1f;
    [HideInInspector]
    public int scrollTile;
    [HideInInspector]
    public string scrollName;

    public float scrollSpeedBlance = 1f;

    public float gapValue = 13.312f;
    public Transform gameStage;
    public GameObject warningIcon;

    
    public MapManager mapManager;
    int roadIndex;
    int spawnIndex = 1;
    

    // Use this for initialization
    void Awake () {
        scrollOk = false;

        // There are exactly three slots, and roadIndex points at the lowest, oldest segment.
        roads = new Transform[3];
    }
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (scrollOk)
        {
            ScrollRoad();

            if (roads[roadIndex].localPosition.y < -gapValue)
            {
                Destroy(roads[roadIndex].gameObject);
                CreateRoad();

                warningIcon.SetActive(false);
            }
            CheckWarningIcon();
        }
    }

    void CheckWarningIcon()
    {
        // Right after CreateRoad advances roadIndex, the previous slot holds the newest segment;
        // its flag is cleared so the icon is raised only once per segment.
        if(roads[PreviousRoadIndex(roadIndex)].GetComponent<RoadData>().warningIcon)
        {
            warningIcon.SetActive(true);
            roads[PreviousRoadIndex(roadIndex)].GetComponent<RoadData>().warningIcon = false;
        }
    }

    int PreviousRoadIndex(int index)
    {
        if (index == 0)
            return 2;
        return index - 1;
    }

    public void InitCreateRoad()
    {
        scrollOk = true;
        roadDistance = 0;
        roadCoinUp = 0;
        roadCoin = 0;
        roadCount = 0;
        roadIndex = 0;
        warningIcon.SetActive(false);
        for (int i = 0; i < 3; i++)
        {
            // mapIndex is one-based, hence the -1; this loop needs at least three map entries.
            roads[i] = Instantiate(DataManager.Instance.mapManager.mapPrefb[DataManager.Instance.mapDatas[roadCount].mapIndex - 1]);
            roads[i].parent = gameStage;
            roads[i].GetComponent<RoadData>().warningIcon = DataManager.Instance.mapDatas[roadCount].warningIcon;
            roads[i].localPosition = new Vector3(roads[i].localPosition.x, roads[i].localPosition.y + gapValue * i, roads[i].localPosition.z);

            roadCount++;
        }
    }

    void ScrollRoad()
    {
        // Reported distance grows 15 times faster than the segments move. For example, with speed
        // 2, balance 1 and a 0.02 s frame, the roads move 0.04 units and distance grows by 0.6.
        roadDistance += scrollSpeed * scrollSpeedBlance * Time.deltaTime * 15;
        for (int i = 0; i < 3; i++)
        {
            roads[i].localPosition = Vector3.MoveTowards(roads[i].localPosition, roads[i].localPosition + new Vector3(0f, -1f, 0f), scrollSpeed * scrollSpeedBlance * Time.deltaTime);
        }
    }


    void CreateRoad()
    {
        int lastRow = roadCount - 1;
        // After the last map entry the sequence loops back to entry 3, so the first three entries
        // appear only at the start.
        if(roadCount >= DataManager.Instance.mapDatas.Count)
            roadCount = 3;

        roads[roadIndex] = Instantiate(DataManager.Instance.mapManager.mapPrefb[DataManager.Instance.mapDatas[roadCount].mapIndex - 1]);
        roads[roadIndex].parent = gameStage;
        roads[roadIndex].GetComponent<RoadData>().warningIcon = DataManager.Instance.mapDatas[roadCount].warningIcon;
        Debug.Log("roadIndex  :  " + roadIndex + "  icon " + roads[roadIndex].GetComponent<RoadData>().warningIcon);

        // lastRow was taken before the wrap, so these values report the entry used by the
        // previously created segment.
        scrollTile = DataManager.Instance.mapDatas[lastRow].index;
        scrollName = DataManager.Instance.mapDatas[lastRow].fileName;
        // Each new segment sits gapValue above the slot before it in the ring, with slot 0
        // wrapping back to slot 2.
        if (roadIndex == 0)
        {
            roads[roadIndex].localPosition = new Vector3(0, roads[2].localPosition.y + gapValue, 0);
        }
        else
        {
            roads[roadIndex].localPosition = new Vector3(0, roads[roadIndex - 1].localPosition.y + gapValue, 0);
        }
        roadCount++;


        if (roadIndex < 2)
        {
            roadIndex++;
        }
        else
        {
            roadIndex = 0;
        }

        if (spawnIndex < 2)
        {
            spawnIndex++;
        }
        else
        {
            spawnIndex = 0;
        }
    }

    public void ClearRoad()
    {
        for (int i = 0; i < 3; i++)
        {
            if (roads[i].gameObject.activeSelf)
            {
                Destroy(roads[i].gameObject);
            }
        }
    }
}
