// A plain stand-in for Unity's UI, TextMeshPro and scene modules, not Unity.
namespace UnityEngine.UI
{
    public class Slider : Component { public float maxValue, value; }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loadedScene { get; private set; }
        public static void LoadScene(string sceneName)
        {
            loadedScene = sceneName;
            Engine.Clear();
        }
    }
}
