/*
 * Drives the car-selection carousel, a panel of car buttons that wraps around endlessly and eases
 * to centre one button. SetUpScroll must run first to size the work arrays and position the panel.
 * Update then recycles far buttons, picks the nearest one (or the one chosen by GotoButton) and
 * lerps toward it unless the user is dragging. The car under a SelectBox trigger drives the info
 * display, auto-selects owned cars, and is what BuyCar purchases.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ScrollRectSnapV2 : MonoBehaviour
{
    public RectTransform panel;// drag the panel in inspector
    public Button[] bttn; // storages buttons
    public RectTransform center; //Center to compare the distance for each button

    private float[] distance; // All buttons distance to the center
    private float[] distReposition;
    private bool dragging = false; // If you are dragging
    private int bttnDistance; //will hold the distance between the buttons
    private int minButtonNum; //to hold the number of the button with smallest distance to center
    private int bttnLength; // Number of buttons

    private bool checkOk;

    public int startButton = 1;
    public bool snapType = true;
    public bool cercleType = true;

    // buttons snap
    private float lerpSpeed = 5f;
    private bool targetNearestButton = true;

    public SelectBox selectBox;
    public int carIndex;
    public Text carName;
    public Text oilPoint;
    public Text des;
    public Button buybtn;

    public AudioSource audioSource;

    void Awake()
    {
    }

    void Start()
    {
    }

    public void setUpData()
    {
        StartCoroutine(SetUpDataProcess());
    }

    IEnumerator SetUpDataProcess()
    {
        // Unlocks one owned car's button per frame; bttn needs at least as many entries as getCar.
        for (int i = 0; i < XManager.State.getCar.Length; i++)
        {
            Debug.Log("XManager.");

            if (XManager.State.getCar[i] == 1)
            {
                bttn[i].GetComponent<Image>().color = new Color(1, 1, 1, 1f);

                bttn[i].interactable = true;
            }

            yield return null;
        }
    }

    public void BuyCar()
    {
        // Mileage must strictly exceed the price, matching the check in Display. On success the
        // car becomes owned, its button is unlocked, the mileage label is refreshed and progress
        // is saved.
        if (DataManager.Instance.PlayerCarDatas[carIndex].coinPoint < XManager.State.curMileage)
        {
            XManager.State.curMileage -= DataManager.Instance.PlayerCarDatas[carIndex].coinPoint;
            XManager.State.getCar[carIndex] = 1;
            bttn[carIndex].GetComponent<Image>().color = new Color(1, 1, 1, 1f);
            bttn[carIndex].interactable = true;

            XManager.UI.reMile();
            XManager.State.SaveLocal();
            
            audioSource.Play();
        }
        else
        {
            Debug.Log("By FFFFFFF");
        }
    }


    public void SetUpScroll()
    {
        Debug.Log("DsssssD");

        // Button spacing is measured from the first two buttons, so at least two are needed.
        if (bttn.Length < 2)
        {
            return;
        }

        XManager.UI.reMile();
        setUpData();

        checkOk = true;

        bttnLength = bttn.Length;
        distance = new float[bttnLength];
        distReposition = new float[bttnLength];

        //Get the distance between buttons
        bttnDistance = (int)Mathf.Abs(bttn[1].GetComponent<RectTransform>().anchoredPosition.x - bttn[0].GetComponent<RectTransform>().anchoredPosition.x);

        // Centres the current car; for example, spacing 300 and car 2 give x = -600. The y value
        // is fixed at -100.
        panel.anchoredPosition = new Vector2(XManager.State.curCarIndex * -bttnDistance, -100f);
    }

    void Update()
    {
        // Display runs every frame, even before SetUpScroll, using whatever carIndex currently
        // holds.
        Display();
        if (snapType && checkOk)
        {
            // The selection box's trigger collider, not the snap target, decides which car is
            // shown.
            carIndex = selectBox.carIndex;
            for (int i = 0; i < bttn.Length; i++)
            {
                distReposition[i] = center.GetComponent<RectTransform>().position.x - bttn[i].GetComponent<RectTransform>().position.x;
                distance[i] = Mathf.Abs(distReposition[i]);

                // A button more than half the strip length from centre jumps a full strip length
                // to the other side. For example, with 5 buttons at 300 spacing, a button 800 left
                // of centre moves 1500 to the right.
                if (distReposition[i] > bttnDistance * bttn.Length * 0.5f && cercleType)
                {
                    float curX = bttn[i].GetComponent<RectTransform>().anchoredPosition.x;
                    float curY = bttn[i].GetComponent<RectTransform>().anchoredPosition.y;

                    Vector2 newAnchoredPos = new Vector2(curX + (bttnLength * bttnDistance), curY);
                    bttn[i].GetComponent<RectTransform>().anchoredPosition = newAnchoredPos;
                }

                if (distReposition[i] < -bttnDistance * bttn.Length * 0.5f && cercleType)
                {
                    float curX = bttn[i].GetComponent<RectTransform>().anchoredPosition.x;
                    float curY = bttn[i].GetComponent<RectTransform>().anchoredPosition.y;

                    Vector2 newAnchoredPos = new Vector2(curX - (bttnLength * bttnDistance), curY);
                    bttn[i].GetComponent<RectTransform>().anchoredPosition = newAnchoredPos;
                }
            }


            if (targetNearestButton)
            {
                // On ties the loop keeps the last matching index.
                float minDistance = Mathf.Min(distance);

                for (int a = 0; a < bttn.Length; a++)
                {
                    if (minDistance == distance[a])
                    {
                        minButtonNum = a;
                    }
                }
            }

            if (!dragging)
            {
                // The panel target is the button's negated anchored x, which puts that button at
                // the panel origin.
                LerpToBttn(-bttn[minButtonNum].GetComponent<RectTransform>().anchoredPosition.x);
            }
        }
    }

    void Display()
    {
        carName.text = DataManager.Instance.PlayerCarDatas[carIndex].carName;
        oilPoint.text = "" + DataManager.Instance.PlayerCarDatas[carIndex].coinPoint;
        des.text = "" + DataManager.Instance.PlayerCarDatas[carIndex].des;

        // Simply scrolling an owned car into the box selects it as the current car.
        if (XManager.State.getCar[carIndex] == 1)
        {
            buybtn.gameObject.SetActive(false);
            XManager.State.curCarIndex = carIndex;
        }
        else
        {
            buybtn.gameObject.SetActive(true);
        }

        if (DataManager.Instance.PlayerCarDatas[carIndex].coinPoint < XManager.State.curMileage)
        {
            buybtn.interactable = true;
        }
        else
        {
            buybtn.interactable = false;
        }
    }

    void LerpToBttn(float position)
    {
        // Each frame the panel covers a fraction dt*5 of the remaining gap and snaps once within
        // 15 units. For example, moving from -500 toward -600 at dt 0.02 brings the panel to -510.
        float newX = Mathf.Lerp(panel.anchoredPosition.x, position, Time.deltaTime * lerpSpeed);

        if (Mathf.Abs(position - newX) < 15f)
        {
            newX = position;
        }

        Vector2 newPosition = new Vector2(newX, panel.anchoredPosition.y);
        panel.anchoredPosition = newPosition;
    }

    void SendMessageFromButton(int bttnIndex)
    {
        carName.text = DataManager.Instance.PlayerCarDatas[bttnIndex].carName;
        oilPoint.text = "" + DataManager.Instance.PlayerCarDatas[bttnIndex].index;
        XManager.State.curCarIndex = bttnIndex;
        Debug.Log("Message Send : " + bttnIndex);
    }

    public void StartDrag()
    {
        lerpSpeed = 5;
        dragging = true;
    }

    public void EndDrag()
    {
        dragging = false;
        // Restores the nearest-button snapping that GotoButton turned off.
        targetNearestButton = true;
    }

    public void GotoButton(int buttonIndex)
    {
        Debug.Log("Checkedddddddddddddddddddddd snapType");
        if (!snapType)
        {
            Debug.Log("Checked snapType");
            return;
        }

        targetNearestButton = false;
        // buttonIndex is one-based; snapping stays on this button until the next EndDrag.
        minButtonNum = buttonIndex - 1;
    }
}
