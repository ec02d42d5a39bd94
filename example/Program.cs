// The host's part of Unity: builds the scenes, plays typed lines, prints the screen.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public static class Program
{
    /// <summary>
    /// Prints the title screen once, then plays each input line and prints the screen again, until
    /// input ends or a script has called Application.Quit.
    /// </summary>
    static void Main()
    {
        Load();
        Print();
        string line;
        while(!Application.quit && (line = Console.ReadLine()) != null)
        {
            Play(line);
            Print();
        }
    }

    //registers the scenes by index and opens the title
    public static void Load()
    {
        // Scenes 2 and 3 share this builder, so either end scene holds only one "End" object
        // carrying a GameLoseWin.
        Action end = () => new GameObject("End").AddComponent<GameLoseWin>();
        SceneManager.scenes = new[] { Title, Level, end, end };
        SceneManager.LoadScene(0);
        // LoadScene only records the index, and this frame builds scene 0 at its end and runs its
        // Start methods; without it the scene list would stay empty.
        Engine.Step();
    }

    static void Title()
    {
        ButtonScript menu = new GameObject("Menu").AddComponent<ButtonScript>();
        menu.creditsPanel = new GameObject("Credits");
        menu.instructionsPanel = new GameObject("Instructions");
    }

    static void Level()
    {
        GameObject player = Trigger("Player", 0, 0);
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Rigidbody2D>();
        AudioSource sound = player.AddComponent<AudioSource>();
        Movement movement = player.AddComponent<Movement>();
        movement.speed = 5;
        movement.playerSounds = new[] { new AudioClip("step"), new AudioClip("exit") };
        movement.playerSoundPlayer = sound;
        ItemCollection items = player.AddComponent<ItemCollection>();
        items.itemSounds = new[] { new AudioClip("pickup"), new AudioClip("all items") };
        items.itemSoundPlayer = sound;
        items.itemBoxes = new Image[5];
        // Item i sits at x = 2i on y = 0, so item1 to item5 span x 2 to 10, and item i's box is
        // itemBoxes[i - 1].
        for(int i = 1; i <= 5; i++)
        {
            items.itemBoxes[i - 1] = new GameObject("Box" + i).AddComponent<Image>();
            Trigger("item" + i, 2 * i, 0).AddComponent<SpriteRenderer>();
        }
        items.ExitLocks = new GameObject("ExitLocks");
        Trigger("Spawn", 0, 2);
        Trigger("Exit", 12, 2);
        new GameObject("Timer", "Text").AddComponent<TextMeshProUGUI>();
        GameObject cloud = new GameObject("Cloud");
        cloud.AddComponent<Rigidbody2D>();
        cloud.transform.position = new Vector2(0, 8);
        GameManagerScript manager = new GameObject("GameManager").AddComponent<GameManagerScript>();
        manager.timerMax = 60;
        manager.playerScript = movement;
        manager.clouds = new[] { cloud };
        manager.spawnPoint = new Vector2(-25, 8);
        manager.velocity = new Vector2(2, 0);
    }

    //a collider at (x, y), named by its tag
    static GameObject Trigger(string tag, float x, float y)
    {
        // Name and tag are the same string, and the object has no Rigidbody2D, so its collider
        // only registers contact with a body such as the player.
        GameObject trigger = new GameObject(tag, tag);
        trigger.transform.position = new Vector2(x, y);
        trigger.AddComponent<Collider2D>();
        return trigger;
    }

    //"H V N": axes held for N frames; a word: a button
    public static void Play(string line)
    {
        string[] words = line.Split();
        // TryParse writes straight into the held axes, which keep their values across later lines
        // until the next three-number line; a frame count of zero or less steps no frames.
        if(words.Length == 3 && float.TryParse(words[0], out Input.horizontal) && float.TryParse(words[1], out Input.vertical) && int.TryParse(words[2], out int frames))
        {
            for(int i = 0; i < frames; i++)
            {
                Engine.Step();
            }
            return;
        }

        // Picks the first enabled script on an active object, in scene order, that itself declares
        // a public instance method with the line's name. It invokes that method with no arguments,
        // then runs one frame so that any scene the method loads gets built.
        foreach(MonoBehaviour script in Engine.Live<MonoBehaviour>())
        {
            MethodInfo button = script.GetType().GetMethod(line.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if(button != null)
            {
                button.Invoke(script, null);
                Engine.Step();
                return;
            }
        }
        Console.WriteLine("no button " + line);
    }

    //the screen: the scene, then each active object
    static void Print()
    {
        Console.WriteLine("scene " + SceneManager.current);
        // Inactive objects are skipped, a disabled sprite or image is marked hidden, and positions
        // print with at most two decimals.
        foreach(GameObject shown in GameObject.scene.Where(o => o.activeSelf))
        {
            SpriteRenderer sprite = shown.GetComponent<SpriteRenderer>();
            Vector3 at = shown.transform.position;
            Console.WriteLine($"{shown.name} ({at.x:0.##}, {at.y:0.##}) {shown.GetComponent<TextMeshProUGUI>()?.text}".TrimEnd()
                + (sprite?.enabled == false || shown.GetComponent<Image>()?.enabled == false ? " hidden" : "") + (sprite?.flipX == true ? " flipped" : ""));
        }
    }
}
