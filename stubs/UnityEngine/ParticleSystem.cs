// Stand-in for Unity's ParticleSystem: no particles; Play and Stop do nothing.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public void Play() { }
        public void Stop() { }
    }
}
