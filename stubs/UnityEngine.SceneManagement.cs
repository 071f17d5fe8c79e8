// Stand-in for Unity's scene manager (namespace UnityEngine.SceneManagement), not the real one:
// a scene is made by the builder that the host registers under its name; a load switches scenes
// at the start of the next frame, dropping every object that is not kept.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static string active = "", pending;

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }

        public static void LoadScene(string sceneName)
        {
            if (Known(sceneName))
            {
                pending = sceneName;
            }
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!Known(sceneName))
            {
                return null;
            }
            AsyncOperation load = new AsyncOperation { sceneName = sceneName };
            Engine.loads.Add(load);
            return load;
        }

        internal static void Switch(string sceneName)
        {
            pending = null;
            foreach (GameObject obj in Engine.objects.ToArray())
            {
                if (!GameObject.Root(obj).kept)
                {
                    Engine.Remove(obj, true);
                }
            }
            active = sceneName;
            builders[sceneName]();
        }

        static bool Known(string sceneName)
        {
            if (builders.ContainsKey(sceneName))
            {
                return true;
            }
            Console.WriteLine("Error: Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
            return false;
        }
    }
}
