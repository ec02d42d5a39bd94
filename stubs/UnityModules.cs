// Stand-in for Unity: the other namespaces that the scripts name.
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static System.Action[] scenes; //build settings: scenes[i] makes scene i
        public static int current, next = -1;

        public static void LoadScene(int sceneBuildIndex) => next = sceneBuildIndex;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component { }
}

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text;
    }
}
