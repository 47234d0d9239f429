/*
 * Hands a scene's music track to MusicManager once the scene starts.
 */
using UnityEngine;

public class PlayMusic : MonoBehaviour
{
    public GameSounds.GameSound playMusic;

    void Start()
    {
        GameSounds.MusicManager.PlayMusic(playMusic);
    }
}
