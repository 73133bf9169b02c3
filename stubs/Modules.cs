// The stand-in for Unity's scene, video and UI modules, beside UnityEngine.cs.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Scene active;

        // Unloads the current scene's objects; the caller builds the next one's.
        public static void LoadScene(string sceneName)
        {
            Engine.objects.Clear();
            active.name = sceneName;
        }

        public static Scene GetActiveScene() => active;
    }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Component
    {
        public delegate void EventHandler(VideoPlayer source);
        public event EventHandler loopPointReached;
        public bool isPlaying;

        // No decoder here: playing reaches the clip's end at once.
        public void Play()
        {
            isPlaying = true;
            loopPointReached?.Invoke(this);
        }

        public void Stop() => isPlaying = false;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
