// Stand-in for Unity's QualitySettings: only the vSync count is kept.
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }
}
