/*
 * Counts time down each frame and loads sceneName once when it reaches zero; a starting value of
 * zero or less never loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class SplashQuickNext : MonoBehaviour
{
    public float time;
    public string sceneName;
    
    void Update()
    {
        if (time > 0)
        {
            time -= Time.deltaTime;
            if (time <= 0)
                Application.LoadLevel(sceneName);
        }
    }
}
