/*
 * Menu button handlers. Start hides the credits and instructions panels, paired public methods
 * show and hide each panel, and the rest quit the application or load the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonScript : MonoBehaviour
{
    public GameObject creditsPanel;
    public GameObject instructionsPanel; 

    /// <summary>
    /// Both panel fields must be assigned in the Inspector, or Start fails on the first SetActive
    /// call.
    /// </summary>
    void Start()
    {
        creditsPanel.SetActive(false);
        instructionsPanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Credits()
    {
        creditsPanel.SetActive(true);
    }

    public void closeCredits()
    {   
        creditsPanel.SetActive(false);
    }

    public void Instructions()
    {
        instructionsPanel.SetActive(true);
    }

    public void closeInstructions()
    {   
        instructionsPanel.SetActive(false);
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void PlayGame()
    {
        SceneManager.LoadScene(1);
    }
}
