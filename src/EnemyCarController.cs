/*
 * Owns the pool of enemy cars: slots 0 to 3 are regular cars, and slots 4, 5 and 6 hold the
 * ambulance, police and truck. Init respawns the regular cars, hides the rest and resets the
 * special spawn counter and road color. Update then spawns special cars each time the road
 * distance passes the next step, and each such spawn also changes the road tint.
 */
using UnityEngine;

public class EnemyCarController : MonoBehaviour {
	/// <summary>
	/// 적 차 리스트 
	/// </summary>
    public Transform[] enemyCar;

    /// <summary>
    /// 배경 기준 변경
    /// </summary>
    public SpriteRenderer baseRoad;

    /// <summary>
    /// 초기 위치 
    /// </summary>
	Vector3[] enemyCarPos;

    int indexRoadColor;
    public int spStartEnemyDistance = 7000;
    public int spEnemyDistance = 3000;

    int spCount = 1;

    // Use this for initialization
    void Awake () {
		// Saves each car's starting local position, in the same order as enemyCar.
		enemyCarPos = new Vector3[enemyCar.Length];
		for (int i = 0; i < enemyCar.Length; i++) {
			enemyCarPos[i] = enemyCar[i].localPosition;
		}
	}

    public void Init()
    {
        // The field starts at 1 but Init resets it to 0, so after Init the first special car comes
        // just past spStartEnemyDistance.
        spCount = 0;
        indexRoadColor = 0;

        // Assumes at least four cars in enemyCar, each carrying an EnemyCar component.
        for (int i = 0; i < 4; i++)
        {
            enemyCar[i].transform.GetComponent<EnemyCar>().Spawn();
        }

        for (int i = 4; i < enemyCar.Length; i++)
        {
            enemyCar[i].gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // 특수 차량 생성 
        if (XManager.Scroll.roadDistance > spStartEnemyDistance && XManager.Scroll.roadDistance > spStartEnemyDistance+ spEnemyDistance * spCount)
        {
            // With the defaults, single cars come past 7000, 10000, 13000 and 16000, then pairs
            // every 3000 from 19000 on.
            if (spCount < 4)
            {
                Debug.Log("SpSpawn(1)");
                SpSpawn(1);
            }
            else
            {
                Debug.Log("SpSpawn(2)");
                SpSpawn(2);
            }
            // Raising the counter moves the threshold one step further, so each step spawns only
            // once.
            spCount++;
            
            
        }
    }

    /// <summary>
    /// 특수차량 생성 
    /// </summary>
    /// <param name="CarCount"></param>
    void SpSpawn(int CarCount)
    {
        int oldid = 0;
        int rndId = 0;
        int whilecnt = 0;
        // Ints from 4 to 6, since the upper bound is excluded.
        oldid = Random.Range(4, 7);
        for (int i=0; i< CarCount; i++)
        {
            
         
            // Drawing continues until the draw differs from oldid and whilecnt has reached 50;
            // whilecnt keeps counting across cars in the same call.
            do
            {
                rndId = Random.Range(4, 7);
                whilecnt++;
            } while (rndId == oldid || whilecnt < 50);



            // Remembered so that a second car in the same call is of a different kind.
            oldid = rndId;

            // Each slot must hold the matching component for its case.
            switch (rndId) {
                case 4:
                    enemyCar[rndId].GetComponent<EnemyAmbulanceCar>().Spawn();
                    break;
                case 5:
                    enemyCar[rndId].GetComponent<EnemyPoliceCar>().Spawn();
                    break;
                case 6:
                enemyCar[rndId].GetComponent<EnemyTruckCar>().Spawn();
                break;
            }


        }
        // One color change per call, whether one or two cars were spawned.
        ChangeRoadColor();
    }
    /// <summary>
    /// Spawns one special car by slot number; values other than 4, 5 and 6 do nothing.
    /// </summary>
    public void CallSpSpawn(int indexCar)
    {
        switch (indexCar)
        {
            case 4:
                enemyCar[indexCar].GetComponent<EnemyAmbulanceCar>().Spawn();
                break;
            case 5:
                enemyCar[indexCar].GetComponent<EnemyPoliceCar>().Spawn();
                break;
            case 6:
                enemyCar[indexCar].GetComponent<EnemyTruckCar>().Spawn();
                break;
        }
    }

    public void ChangeRoadColor() {
        // The index cycles from 1 to 5, and after Init the first call gives 1; the value 5 matches
        // no case, so the tint stays as it was for that step.
        indexRoadColor++;
        if (indexRoadColor > 5)
        {
            indexRoadColor = 1;
        }

        switch (indexRoadColor)
        {
            case 1:
                baseRoad.material.color = new Color(228f / 255f, 225f / 255f, 119f / 255f);
                break;
            case 2:
                baseRoad.material.color = new Color(165f / 255f, 239f / 255f, 143f / 255f);
                break;
            case 3:
                baseRoad.material.color = new Color(249f / 255f, 114f / 255f, 245f / 255f);
                break;
            case 4:
                baseRoad.material.color = new Color(186f / 255f, 115f / 255f, 231f / 255f);
                break;
            default:
                break;
        }
    }
}
