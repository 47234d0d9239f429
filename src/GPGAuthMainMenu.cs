/*
 * Calls DataLinks.DataLink.Initialize only once per run, with an empty callback, guarded by a
 * static flag that every instance shares.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;

public class GPGAuthMainMenu : MonoBehaviour
{
    protected static bool attempted = false;

    void Start()
    {
        if (!attempted)
        {
            DataLinks.DataLink.Initialize(callback);
            attempted = true;
        }
    }

    protected void callback()
    {
    }
}
