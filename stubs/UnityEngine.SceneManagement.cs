// Stand-in for the game engine's scene loading (UnityEngine.SceneManagement). Scenes are built by
// the host: loading one empties the scene and makes its name the active one.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string name)
        {
            foreach (GameObject gameObject in Engine.scene.ToList()) Object.DestroyObject(gameObject);
            active = new Scene { name = name };
        }
    }
}
