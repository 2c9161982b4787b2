/*
 * Button handlers: scene 1 restarts play, scene 0 opens the menu, the Go and Back triggers on
 * aboutanim toggle the about view, and Quit exits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Button : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void PlayAgain()
    {
        SceneManager.LoadScene(1);
    }

    public void MainMenu()
    {
        SceneManager.LoadScene(0);
    }

    public Animator aboutanim;
    public void About()
    {
        aboutanim.SetTrigger("Go");
    }

    public void AboutBack()
    {
        aboutanim.SetTrigger("Back");
    }

    public void Quit()
    {
        Application.Quit();
    }

}
