/*
 * Holds the player's persistent progress (selected car, mileage currency, best distance, owned
 * cars and three on/off flags) and mirrors it to PlayerPrefs. Start sizes the ownership array
 * before LoadLocal fills it. Other code changes the public fields and then calls SaveLocal, which
 * also runs on application quit.
 */
using UnityEngine;

public class PlayerState : MonoBehaviour {

    void Awake()
    {

    }

    public int curCarIndex;
    public int curMileage;
    public float hiDistance;
    public bool SoundOnOff = false;
    public int[] getCar;

    public int carCount = 24;
    public bool curShowRateOk = true;
    public bool curRateOk = true;
    public CarPlayerController carPlayerController;

    void Start()
    {
        // Must come before LoadLocal, which writes into this array; ownership is one int per car,
        // with 1 meaning owned.
        getCar = new int[carCount];
        LoadLocal();
    }

    // Update is called once per frame
    void Update () {
        
    }

    public void LoadLocal()
    {
        curCarIndex = PlayerPrefs.GetInt("CarIndex");
        curMileage = PlayerPrefs.GetInt("MyMileage");
        hiDistance = PlayerPrefs.GetFloat("MyDistance");

        // The first car is always owned regardless of what was saved, which is why the loop starts
        // at 1.
        getCar[0] = 1;
        for (int i = 1; i < carCount; i++)
        {
            string getCarName = "GetCar" + i;
            getCar[i] = PlayerPrefs.GetInt(getCarName);
        }
        
        // Flags are stored inverted, with 0 meaning true, so missing keys (read as 0) make sound
        // and both rate flags start on.
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
            SoundOnOff = true;
        else
            SoundOnOff = false;

        if (PlayerPrefs.GetInt("ShowRateOk") == 0)
            curShowRateOk = true;
        else
            curShowRateOk = false;

        if (PlayerPrefs.GetInt("RateOk") == 0)
            curRateOk = true;
        else
            curRateOk = false;
    }

    public void SaveLocal()
    {
        PlayerPrefs.SetInt("CarIndex", curCarIndex);
        PlayerPrefs.SetInt("MyMileage", curMileage);
        PlayerPrefs.SetFloat("MyDistance", hiDistance);

        for (int i = 0; i < carCount; i++)
        {
            string getCarName = "GetCar" + i;
            PlayerPrefs.SetInt(getCarName, getCar[i]);
        }

        if (SoundOnOff)
            PlayerPrefs.SetInt("SoundOnOff", 0);
        else
            PlayerPrefs.SetInt("SoundOnOff", 1);

        if (curShowRateOk)
            PlayerPrefs.SetInt("ShowRateOk", 0);
        else
            PlayerPrefs.SetInt("ShowRateOk", 1);

        if (curRateOk)
            PlayerPrefs.SetInt("RateOk", 0);
        else
            PlayerPrefs.SetInt("RateOk", 1);
    }


    void OnApplicationQuit()
    {
        SaveLocal();
    }
}
