/*
 * Central UI controller, reachable through a static Instance set in Awake. It switches between the
 * title, car-selection and game panels, and refreshes the speed and distance HUD each frame. At
 * game over it converts distance into mileage currency, updates the best record and the rate
 * prompt, then saves. Sound on/off is toggled here and persisted through the shared player state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance
    {
        get; set;
    }

    void Awake()
    {
        Instance = this;
    }

    public string faceBookURL;
    public string rateURL;

    public GameObject    panelTitle;
    public GameObject    panelSelectCars;

    public GameObject panelGame;

    public GameObject popQuit;
    public GameObject popGameOver;
    public GameObject continueBtn;

    public GameObject gameStage;

    public Image ImageSound;
    public Sprite soundOn;
    public Sprite soundOff;
    public Text curSpeed;
    public Text curDistance;
    public Text endDistance;
    public Text mileage;
    public Text jumpOk;
    public GameObject newRecTxt;
    public GameObject bonusTxt;
    public Text mileTxt;
    public GameObject rateBtn;
    public Text bestTxt;

    bool newChk = false;
    bool soundCheck = true;
    public bool conChk = true;

    void Start()
    {
        // InitGame hides every panel and popup first, so ShowTitle starts from a known state.
        InitGame();
        ShowTitle();
    }

    void InitGame()
    {
        Time.timeScale = 1.0f;
        // The local toggle is seeded from saved state; SoundOnOff flips this copy and writes it
        // back.
        soundCheck = XManager.State.SoundOnOff;


        panelTitle.SetActive(false);
        panelSelectCars.SetActive(false);

        gameStage.SetActive(false);
        panelGame.SetActive(false);
        popQuit.SetActive(false);
        popGameOver.SetActive(false);
        jumpOk.gameObject.SetActive(false);
        rateBtn.gameObject.SetActive(false);
        conChk = true;
    }

    public void ShowTitle()
    {
        XManager.Game.curGameStae = GAME_STAE.TITLE;

       panelTitle.SetActive(true);
        panelGame.SetActive(false);
        popGameOver.SetActive(false);
        panelTitle.GetComponent<PanelTitle>().RestartTitle();

        panelSelectCars.SetActive(false);
        gameStage.SetActive(false);
        // The click sound is skipped on the first title display, at startup.
        if (newChk)
        {
            XManager.Sound.ClickSound();
        }
        else
        {
            newChk = true;
        }

        // TitleSound stops the in-game music.
        XManager.Sound.TitleSound();
        SoundDisplay();
        XManager.State.SaveLocal();
        // Best distance is shown as whole metres with thousands separators, so 12345.6 becomes
        // 12,346 M.
        bestTxt.text = string.Format("{0:N0}", XManager.State.hiDistance) + " M";
    }
    public void ShowSelectedTitle(int index)
    {
        XManager.State.curCarIndex = index;
        panelTitle.SetActive(true);
        panelGame.SetActive(false);
        panelTitle.GetComponent<PanelTitle>().RestartTitle();

        panelSelectCars.SetActive(false);


        XManager.State.SaveLocal();
        XManager.Sound.ClickSound();
    }

    public void ShowSelectCar()
    {
        XManager.Game.curGameStae = GAME_STAE.SELECT_CAR;
        panelTitle.SetActive(false);
        panelSelectCars.GetComponent<ScrollRectSnapV2>().startButton = XManager.State.curCarIndex;
        // The panel must be active before SetUpScroll, because SetUpScroll starts a coroutine and
        // Unity cannot start coroutines on an inactive object.
        panelSelectCars.SetActive(true);
        panelSelectCars.GetComponent<ScrollRectSnapV2>().SetUpScroll();
    }

    public void ShowGame()
    {
        panelTitle.SetActive(false);
        panelGame.SetActive(true);
        gameStage.SetActive(true);
        popGameOver.SetActive(false);

        jumpOk.gameObject.SetActive(false);

        XManager.Sound.StrtSound();
        XManager.Sound.GameSound();
    }

    public void HideTitle()
    {
        panelTitle.SetActive(false);
        panelSelectCars.SetActive(false);
    }

    void SoundDisplay()
    {
        if (XManager.State.SoundOnOff)
        {
            ImageSound.sprite = soundOn;
            AudioListener.pause = false;
        }
        else
        {
            ImageSound.sprite = soundOff;
            AudioListener.pause = true;
        }
    }

    /// <summary>
    /// SoundDisplay applies the saved flag when the title is shown, while this method toggles the
    /// flag and saves immediately.
    /// </summary>
    public void SoundOnOff()
    {
        XManager.Sound.ClickSound();
        soundCheck = !soundCheck;
        XManager.State.SoundOnOff = soundCheck;

        if (soundCheck)
        {
            ImageSound.sprite = soundOn;
            AudioListener.pause = false;
        }
        else
        {
            ImageSound.sprite = soundOff;
            AudioListener.pause = true;
        }

        XManager.State.SaveLocal();
    }

    // Update is called once per frame
    void Update()
    {
        GameDisplay();
        // The jump hint shows whenever scroll speed reaches the player car's jump threshold.
        if (XManager.Scroll.scrollSpeed >= XManager.Game.carPlayerController.jumpSpeed)
        {
            jumpOk.gameObject.SetActive(true);
        }
        else
        {
            jumpOk.gameObject.SetActive(false);
        }
    }

    void GameDisplay()
    {
        // Displayed speed is scroll speed times 20 with no decimals, so 3.5 shows as 70 Km.
        curSpeed.text = string.Format("{0:f0}", XManager.Scroll.scrollSpeed * 20) + " Km";
        curDistance.text = string.Format("{0:N0}", XManager.Scroll.roadDistance) + " M";
    }

    public void ShowGameOver()
    {
        UnityADManager.Instance.GameOverAD();
        // Freezes gameplay; HideGameOver restores a time scale of 1.
        Time.timeScale = 0;
        popGameOver.SetActive(true);
        newRecTxt.SetActive(false);
        bonusTxt.SetActive(false);
        endDistance.text = string.Format("{0:N0}", XManager.Scroll.roadDistance) + " M";

        float mile01 = 0;
        float mile02 = 0;
        float mile03 = 0;
        float mile04 = 0;
        float mileCount = 0;

        int bonusMileage = 10;

        #region contineu
        if (conChk)
        {
            continueBtn.SetActive(true);
        }
        else
        {
            continueBtn.SetActive(false);
        }
        #endregion

        UnityADManager.Instance.ShowRewardedAdCHK();

        // Mileage is earned in tiers with rising rates: 1 per 1000 m below 5999, 2 per 1000 m
        // beyond that, 3 past 9999 and 4 past 13999. Completed tiers contribute fixed amounts of
        // 5, 8 and 12. For example, 7000 m gives 5 + floor(1001*0.002) = 5 + 2 = 7, and 4500 m
        // gives 4.
        if (XManager.Scroll.roadDistance < 5999)
        {
            mile01 = Mathf.Floor(XManager.Scroll.roadDistance * 0.001f);
            mileCount = mile01;
        }
		if (5999 <= XManager.Scroll.roadDistance && XManager.Scroll.roadDistance < 9999)
        {
            mile01 = Mathf.Floor(5.999f);
            mile02 = Mathf.Floor((XManager.Scroll.roadDistance - 5999) * 0.002f);
            mileCount = mile01 + mile02;
        }

		if (9999 <= XManager.Scroll.roadDistance && XManager.Scroll.roadDistance < 13999)
		{
            mile01 = Mathf.Floor(5.999f);
            mile02 = Mathf.Floor(8.0f);
            mile03 = Mathf.Floor((XManager.Scroll.roadDistance - 9999) * 0.003f);
            mileCount = mile01 + mile02 + mile03;
		}

        if (13999 <= XManager.Scroll.roadDistance)
        {
            mile01 = Mathf.Floor(5.999f);
            mile02 = Mathf.Floor(8.0f);
            mile03 = Mathf.Floor(12.0f);
            mile04 = Mathf.Floor((XManager.Scroll.roadDistance - 13999) * 0.004f);
            mileCount = mile01 + mile02 + mile03 + mile04;
        }
        
        // A new best distance also updates the leaderboard. The 10-point bonus applies only when
        // conChk is false; otherwise the shown total leaves it out.
        if (XManager.Scroll.roadDistance > XManager.State.hiDistance)
        {
            newRecTxt.SetActive(true);
            XManager.State.hiDistance = XManager.Scroll.roadDistance;
            UnityADManager.Instance.gPGsManager.SetLeaderBoard();
            XManager.State.curMileage += (int)mileCount;
            if (!conChk)
            {
				bonusTxt.SetActive(true);
				XManager.State.curMileage += bonusMileage;
				bonusMileage = 10;
            } else {
				bonusMileage = 0;
            }

            mileage.text = string.Format("{0:N0}", mileCount + bonusMileage);
        }

        else
        {
            XManager.State.curMileage += (int)mileCount;
            mileage.text = string.Format("{0:N0}", mileCount);
        }

        // This reads as (non-default car and best distance over 100) or rate prompt already shown.
        // Once curShowRateOk is false it stays false, and the rate button appears only while the
        // player has not rated.
        if (XManager.State.curCarIndex != 0 && XManager.State.hiDistance > 100 || !XManager.State.curShowRateOk)
        {
            XManager.State.curShowRateOk = false;
            rateBtn.gameObject.SetActive(XManager.State.curRateOk);
        }

      

        // Saves mileage, record and rate flags in one go.
        XManager.State.SaveLocal();
    }

    public void HideGameOver()
    {
        Time.timeScale = 1;
        popGameOver.SetActive(false);
    }


    public void reMile()
    {
        // N0 adds thousands separators and drops decimals.
        mileTxt.text = string.Format("{0:N0}", XManager.State.curMileage);
    }

    public void ShowFaceBook()
    {
        Application.OpenURL(faceBookURL);
    }

    public void ShowRate()
    {
        // Rating pays 20 mileage once. The button stays hidden afterwards because later game overs
        // show it only while curRateOk is true.
        XManager.State.curRateOk = false;
        XManager.State.curMileage += 20;
        rateBtn.gameObject.SetActive(XManager.State.curRateOk);
        Application.OpenURL(rateURL);
    }
}
