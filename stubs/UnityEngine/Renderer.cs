// Stand-in for Unity's Renderer: enabled flag and materials; nothing is drawn. As in Unity, reading `material`
// gives this renderer its own copy of the shared material ("Name (Instance)") the first time; a material assigned
// through `material` is used as it is.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        Material[] shared = new Material[0];
        bool ownsInstances;

        public Material sharedMaterial
        {
            get { return shared.Length > 0 ? shared[0] : null; }
            set { SetFirst(value); ownsInstances = false; }
        }

        public Material material
        {
            get { MakeInstances(); return shared.Length > 0 ? shared[0] : null; }
            set { SetFirst(value); ownsInstances = true; }
        }

        // Nothing culls: an enabled renderer on an active object counts as seen.
        public bool isVisible { get { return enabled && gameObject != null && gameObject.activeInHierarchy; } }

        void SetFirst(Material m)
        {
            if (shared.Length == 0) shared = new Material[1];
            else shared = (Material[])shared.Clone();
            shared[0] = m;
        }

        void MakeInstances()
        {
            if (ownsInstances) return;
            shared = (Material[])shared.Clone();
            for (int i = 0; i < shared.Length; i++)
                if (shared[i] != null)
                {
                    Material copy = new Material(shared[i]);
                    copy.name = shared[i].name + " (Instance)";
                    shared[i] = copy;
                }
            ownsInstances = true;
        }

        protected internal override void OnEngineCloned()
        {
            shared = (Material[])shared.Clone();
            ownsInstances = false;
        }
    }
}
