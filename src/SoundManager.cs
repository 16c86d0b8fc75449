/*
 * Thin wrappers that play or stop three separately assigned audio sources: click, start jingle and
 * in-game music. TitleSound and GameSoundStop both just stop the music.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioSource audioSourceStart;
    public AudioSource audioSourceGame;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ClickSound()
    {
        audioSource.Play();
    }

    public void StrtSound()
    {
        audioSourceStart.Play();
    }

    public void TitleSound()
    {
        audioSourceGame.Stop();
    }

    public void GameSound()
    {
        audioSourceGame.Play();
    }

    public void GameSoundStop()
    {
        audioSourceGame.Stop();
    }
}
