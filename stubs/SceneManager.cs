// Stand-in for the engine's scene loading: the host fills the build settings with what builds each scene.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static readonly Dictionary<string, Action> buildSettings = new Dictionary<string, Action>();

    public static void LoadScene(string sceneName)
    {
        if (buildSettings.TryGetValue(sceneName, out Action build))
        {
            build();
        }
        else
        {
            Debug.Log("Scene '" + sceneName + "' is not in the build settings");
        }
    }
}
