using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using System;
using System.Collections.Generic;
using ChartboostSDK;

/// <summary>
/// Starts an animator from the list by setting its StartAnim bool, and loads the scene numbered
/// sceneIndex when asked.
/// </summary>
public class SplashScreenScr : MonoBehaviour
{
    public List<Animator> animators;
    public int sceneIndex;

    public void CallAnimation(int i)
    {
        // Indexes outside the list, such as -1 or Count, are ignored.
        if (i >= 0 && i < animators.Count)
            animators[i].SetBool("StartAnim", true);
    }

    public void ExitSplashScreen()
    {
        Application.LoadLevel(sceneIndex);
    }
}
