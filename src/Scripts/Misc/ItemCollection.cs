/*
 * Tracks the pickup of five tagged items by the object this component sits on. Each trigger entry
 * with an item tag sets that item's flag and itemId, then Pickup hides the item, counts it, hides
 * the matching UI box, plays a sound and destroys the item half a second later. Update opens the
 * exit locks once the count reaches five, and Movement reads allItemsCollected before it allows
 * the exit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemCollection : MonoBehaviour
{
    public bool item1;
    public bool item2;
    public bool item3;
    public bool item4;
    public bool item5;
    public bool allItemsCollected;
    public int itemCount;
    public AudioClip[] itemSounds;
    public AudioSource itemSoundPlayer;
    /// <summary>
    /// Shared between the trigger handler and Pickup: it is set just before StartCoroutine, and
    /// Pickup reads it before its first yield, so the box that gets cleared belongs to the item
    /// just touched.
    /// </summary>
    public int itemId;
    public Image[] itemBoxes;
    public GameObject ExitLocks;

    void Start()
    {
        item1 = false;
        item2 = false;
        item3 = false;
        item4 = false;
        item5 = false;

        itemBoxes[0].enabled = true; //box1
        itemBoxes[1].enabled = true; //box2
        itemBoxes[2].enabled = true; //box3
        itemBoxes[3].enabled = true; //box4
        itemBoxes[4].enabled = true; //box5

        ExitLocks.SetActive(true);
    }

    
    void Update()
    {
        // Uses >= so the locks stay open even if the count passes five. The check repeats every
        // frame once it is true.
        if(itemCount >= 5) //when all items collected
        {
            allItemsCollected = true;
            ExitLocks.SetActive(false); //exit gates open
        }

        Debug.Log("ItemCount:" + itemCount);
        Debug.Log("ItemsCollected:" + allItemsCollected);
    }

    void OnTriggerEnter2D(Collider2D other) 
    {
        if(other.gameObject.tag == "item1")
        {
            item1 = true;
            itemId = 0;
            StartCoroutine(Pickup(other));
        }

        if(other.gameObject.tag == "item2")
        {
            itemId = 1;
            item2 = true;
            StartCoroutine(Pickup(other));
        }

        if(other.gameObject.tag == "item3")
        {
            itemId = 2;
            item3 = true;
            StartCoroutine(Pickup(other));
        }

        if(other.gameObject.tag == "item4")
        {
            itemId = 3;
            item4 = true;
            StartCoroutine(Pickup(other));
        }

        if(other.gameObject.tag == "item5")
        {
            itemId = 4;
            item5 = true;
            StartCoroutine(Pickup(other));
        }
    }

    IEnumerator Pickup(Collider2D other) //pickup item and sound effect
    {
        
        other.GetComponent<SpriteRenderer>().enabled = false; //invisible
        // Disabling the collider at once stops the same item from being entered and counted again
        // during the half-second wait.
        other.GetComponent<Collider2D>().enabled = false; //removes collider

        float waitTime = 0.5f;

        itemCount += 1; //add to counter

        itemBoxes[itemId].enabled = false; //disables collected image

        // The fifth pickup plays the second clip, and every earlier pickup plays the first.
        if(itemCount != 5)
        {
            itemSoundPlayer.clip = itemSounds[0];
            itemSoundPlayer.Play();
        }
        else
        {
            itemSoundPlayer.clip = itemSounds[1];
            itemSoundPlayer.Play();
        }
        

        yield return new WaitForSeconds(waitTime);

        Destroy(other.gameObject); //destroys item

        
    }
}
