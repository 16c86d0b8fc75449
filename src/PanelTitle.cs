/*
 * Title screen animation controller: RestartTitle replays all seven assigned DOTween animations
 * from the start and swaps the displayed car sprite for the player's current car, so the screen
 * looks fresh each time it is shown.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PanelTitle : MonoBehaviour
{
    public PlayerCarSpriteManager playerCarSpriteManager;
    public DOTweenAnimation dtTitle;
    public DOTweenAnimation dtStartButton;
    public DOTweenAnimation dtBest;
    public DOTweenAnimation dtCar;
    public DOTweenAnimation dtSmork01;
    public DOTweenAnimation dtSmork02;
    public DOTweenAnimation dtSmork03;
    public Image carImage;

    public void RestartTitle()
    {
        dtTitle.DORestart(false);
        ChangeCarImage();
        dtStartButton.DORestart(false);
        dtCar.DORestart(false);
        dtBest.DORestart(false);
        dtSmork01.DORestart(false);
        dtSmork02.DORestart(false);
        dtSmork03.DORestart(false);
    }

    void ChangeCarImage()
    {
        // The index into the shared sprite array comes from the saved current car, so the sprite
        // list order must match car indices.
        carImage.sprite = DataManager.Instance.playerCarSpriteManager.playerCarSprites[XManager.State.curCarIndex];
    }

    void Start()
    {
    }
}
