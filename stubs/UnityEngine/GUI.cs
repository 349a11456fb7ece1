// Stand-in for Unity's immediate-mode GUI and GUIStyle: there is no screen, so labels draw nothing.
namespace UnityEngine
{
    public class GUIStyle
    {
    }

    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style) { }
    }
}
