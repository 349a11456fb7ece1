// Stand-in for Unity's RuntimePlatform enum (same values as Unity 4).
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsPlayer = 2,
        IPhonePlayer = 8,
        Android = 11
    }
}
