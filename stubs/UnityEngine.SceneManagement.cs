// Stand-in for Unity's scene loading: a scene is built by the code that the host registers for it.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    // Filled by the host, in place of the build settings' scene list
    public static readonly Dictionary<string, Action> Builders = new();

    public static void LoadScene(string sceneName)
    {
        if (!Builders.TryGetValue(sceneName, out Action build))
        {
            Debug.Log($"Error: scene '{sceneName}' is not registered");
            return;
        }
        Debug.Log("Scene " + sceneName);
        Engine.Clear();
        build();
        MonoBehaviour[] scripts = Engine.Scripts();
        Engine.Send(scripts, "Awake");
        Engine.Send(scripts, "OnEnable");
    }
}
