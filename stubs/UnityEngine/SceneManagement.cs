// Part of the stand-in for the Unity engine (UnityEngine.cs).
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    // Set by the host: what builds each scene, by index.
    public static System.Action[] scenes;
    internal static int? next;
    public static void LoadScene(int sceneBuildIndex) => next = sceneBuildIndex;
}
