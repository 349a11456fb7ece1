// Stand-in for Unity's GUIText: the text and its own font material; nothing is drawn.
namespace UnityEngine
{
    public class GUIText : Behaviour
    {
        public string text = string.Empty;
        Material fontMaterial;

        public Material material
        {
            get
            {
                if (fontMaterial == null) fontMaterial = new Material("Font Material");
                return fontMaterial;
            }
        }

        protected internal override void OnEngineCloned()
        {
            if (fontMaterial != null) fontMaterial = new Material(fontMaterial);
        }
    }
}
