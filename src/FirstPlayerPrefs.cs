/*
 * At startup, writes Highscore as 0 when reading it returns 0, including when it is unset.
 */
using UnityEngine;

public class FirstPlayerPrefs : MonoBehaviour
{
    void Start()
    {
        if(PlayerPrefs.GetInt("Highscore") == 0)
        {
            PlayerPrefs.SetInt("Highscore", 0);
        }
    }

    void Update()
    {
        
    }
}
