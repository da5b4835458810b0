// Stand-in for UnityEngine.SceneManagement: the scripts only import the namespace; the host builds the one scene.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
