using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class GameManagerScript : MonoBehaviour
{
    public float timer; //Current trial time
    public float timerMax; //Maximum trial time (reset)
    public bool gameWon; //game won
    public bool gameOver; //game over
    public GameObject timerTextObject; //timer gameobject
    public TextMeshProUGUI timerText; //timer text
    public Movement playerScript; //player movement script
    
    public GameObject[] clouds; //background clouds
    public Vector2 spawnPoint; //cloud respawn position
    public Vector2 velocity; //cloud velocity
    
    
    void Start()
    {
        gameOver = false;
        gameWon = false;

        // Each scene load restarts the countdown from timerMax.
        timer = timerMax;

        // Overwrites any inspector value. The scene needs an object tagged "Text" carrying a
        // TextMeshProUGUI.
        timerTextObject = GameObject.FindGameObjectWithTag("Text");
        timerText = timerTextObject.GetComponent<TextMeshProUGUI>();
    }

    void FixedUpdate()
    {
        timer -= Time.deltaTime;
        // Rounds to the nearest whole second, so 0.4 seconds left still shows "0".
        timerText.text = Mathf.RoundToInt(timer).ToString();

        if(timer <= 0) //game over switch
        {
            gameOver = true;
        }

        if(playerScript.exitTouched) //win game switch (activated through player script)
        {
            gameWon = true;
        }

        // Win is checked before loss, so touching the exit on the step the timer runs out still
        // counts as a win.
        if(gameWon == true) //load win scene
        {
            SceneManager.LoadScene(2);
        }
        else if(gameOver == true) //load game over scene
        {
            SceneManager.LoadScene(3);
        }



        //background cloud animation
        foreach(GameObject cloud in clouds) //loop through each cloud
        {
            Vector3 temp = cloud.transform.position;
            Rigidbody2D bodytemp = cloud.GetComponent<Rigidbody2D>();

            bodytemp.MovePosition(bodytemp.position + velocity * Time.deltaTime); //moves each cloud at velocity

            if(cloud.transform.position.x > 25f) //if goes beyond right of frame, sends back to spawn point to go again
            {
                // Only x is reset, so each cloud keeps its height.
                temp.x = spawnPoint.x;
                cloud.transform.position = temp;
            }
        }
    }
}
