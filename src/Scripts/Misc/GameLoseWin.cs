/*
 * Button handlers for an end screen: one quits the application, and the other loads the scene at
 * build index 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameLoseWin : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void TitleScreen()
    {
        SceneManager.LoadScene(0);
    }
}
