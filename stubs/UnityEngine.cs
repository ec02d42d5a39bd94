// Stand-in for the Unity engine: the members that the scripts and the start call, and its frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
}

public record struct Vector3(float x, float y);

public class Transform
{
    public Vector3 position;
}

public class GameObject
{
    public static List<GameObject> scene = new(); //objects of the loaded scene
    public string name, tag;
    public bool activeSelf = true;
    public Transform transform = new();
    public List<Component> components = new();

    public GameObject(string name, string tag = "Untagged")
    {
        this.name = name;
        this.tag = tag;
        scene.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject FindGameObjectWithTag(string tag) => scene.Find(o => o.activeSelf && o.tag == tag);

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component
{
    public GameObject gameObject;
    public bool enabled = true;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Collider2D : Component { }

public class SpriteRenderer : Component
{
    public bool flipX;
}

public class Rigidbody2D : Component
{
    public Vector2 position => transform.position;
    public void MovePosition(Vector2 position) => transform.position = position;
}

public record AudioClip(string name);

public class AudioSource : Component
{
    public AudioClip clip;

    public void Play() => Console.WriteLine("sound: " + clip.name);
}

public record WaitForSeconds(float seconds);

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
    /// <summary>
    /// Removes the object from the scene list at once, whereas Unity defers destruction until after
    /// the current Update loop.
    /// </summary>
    public static void Destroy(GameObject obj) => GameObject.scene.Remove(obj);
    internal void Send(string message, params object[] args) => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

public static class Time
{
    /// <summary>
    /// Fixed at 0.02 for every frame, whereas Unity's value in Update varies with the frame time.
    /// </summary>
    public const float deltaTime = 0.02f;
}

public static class Input
{
    public static float horizontal, vertical; //held by the start

    /// <summary>
    /// Any name but "Vertical" returns the horizontal value, whereas Unity throws for an axis that
    /// is not set up.
    /// </summary>
    public static float GetAxisRaw(string axisName) => axisName == "Vertical" ? vertical : horizontal;
}

public static class Mathf
{
    public static int RoundToInt(float f) => (int)Math.Round(f);
}

public static class Debug
{
    public static void Log(object message) => Console.Error.WriteLine(message);
}

public static class Application
{
    public static bool quit; //ends the start

    public static void Quit() => quit = true;
}

//the frame loop that Unity runs
public static class Engine
{
    static float time;
    static Dictionary<IEnumerator, float> waiting = new(); //coroutine, time to go on
    static HashSet<(Collider2D, Collider2D)> contacts = new();
    static HashSet<MonoBehaviour> started = new();

    internal static List<T> Live<T>() where T : Component => GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().Where(c => c.enabled).ToList();

    internal static void Resume(IEnumerator routine)
    {
        if(routine.MoveNext())
        {
            waiting[routine] = time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
        }
    }

    static void Start()
    {
        foreach(MonoBehaviour script in Live<MonoBehaviour>().Where(started.Add))
        {
            script.Send("Start");
        }
    }

    //Start, FixedUpdate and Update (one physics step a frame), coroutines, triggers, scene load
    public static void Step()
    {
        Start();
        foreach(MonoBehaviour script in Live<MonoBehaviour>())
        {
            script.Send("FixedUpdate");
            script.Send("Update");
        }

        time += Time.deltaTime;
        foreach(IEnumerator routine in waiting.Where(w => w.Value <= time).Select(w => w.Key).ToList())
        {
            waiting.Remove(routine);
            Resume(routine);
        }

        List<Collider2D> colliders = Live<Collider2D>();
        HashSet<(Collider2D, Collider2D)> touching = new();
        foreach(Collider2D self in colliders)
        {
            foreach(Collider2D other in colliders)
            {
                // Two active colliders touch when their positions are less than one unit apart on
                // both axes and one of them carries a Rigidbody2D, instead of Unity's collider
                // shapes.
                if(self != other && Math.Abs(self.transform.position.x - other.transform.position.x) < 1 && Math.Abs(self.transform.position.y - other.transform.position.y) < 1
                    && (self.GetComponent<Rigidbody2D>() ?? other.GetComponent<Rigidbody2D>()) != null && touching.Add((self, other)) && !contacts.Contains((self, other)))
                {
                    foreach(MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>())
                    {
                        script.Send("OnTriggerEnter2D", other);
                    }
                }
            }
        }
        contacts = touching;

        if(SceneManager.next >= 0)
        {
            GameObject.scene.Clear();
            waiting.Clear();
            SceneManager.scenes[SceneManager.current = SceneManager.next]();
            SceneManager.next = -1;
            Start();
        }
    }
}
