// Stand-in for Unity's Application: a desktop player (never Android), target frame rate and Quit.
namespace UnityEngine
{
    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }
        public static bool isEditor { get { return false; } }
        public static int targetFrameRate = -1;

        // Set by Quit; the host's loop stops when it is true.
        public static bool QuitRequested { get; internal set; }

        public static void Quit() { QuitRequested = true; }

        internal static void Reset()
        {
            QuitRequested = false;
            targetFrameRate = -1;
        }
    }
}
