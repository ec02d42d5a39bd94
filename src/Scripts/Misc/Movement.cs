/*
 * Moves the player each physics step from raw horizontal and vertical input and flips the sprite
 * to face the way it moves. Trigger contacts record the last spawn point touched and, at the exit,
 * play a sound and set exitTouched, which GameManagerScript polls to load the win scene.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    public float speed;
    public Vector2 velocity;
    public Vector2 spawnPos;
    public SpriteRenderer playerSr;
    public Rigidbody2D playerRb;
    public bool exitTouched;
    public AudioClip[] playerSounds;
    public AudioSource playerSoundPlayer;
    
    
    void Start()
    {
        spawnPos = transform.position;

        playerSr = this.gameObject.GetComponent<SpriteRenderer>();

        playerRb = this.gameObject.GetComponent<Rigidbody2D>();
    }

    
    void FixedUpdate()
    {
        // Velocity is a displacement per step, not a rate: with speed 5 and a 0.02 s step, full
        // input moves the player 0.1 units.
        velocity.x = Input.GetAxisRaw("Horizontal") * speed * Time.deltaTime;
        velocity.y = Input.GetAxisRaw("Vertical") * speed * Time.deltaTime;
        
        if(velocity.x < 0) //checks if moving left
        {
            playerSr.flipX = true; //flips player
        }
        
        // Zero horizontal input leaves flipX unchanged, so the sprite keeps its last facing.
        if(velocity.x > 0)
        {
            playerSr.flipX = false;
        }
        
        playerRb.MovePosition(playerRb.position + velocity); 
    }

    void OnTriggerEnter2D(Collider2D other) //check collisions
    {
        if(other.gameObject.tag == "Spawn")
        {
            spawnPos = other.transform.position;
        }

        if(other.gameObject.tag == "Exit" && this.gameObject.GetComponent<ItemCollection>().allItemsCollected) //exit only if all items collected
        {
            playerSoundPlayer.clip = playerSounds[1];
            playerSoundPlayer.Play();
            exitTouched = true;
        }
    }
}
