// Stand-in for Unity's Caching: there is no download cache, so cleaning always succeeds.
namespace UnityEngine
{
    public static class Caching
    {
        public static bool CleanCache() { return true; }
    }
}
