// Stand-in for Unity's Material: shader properties (vectors, floats, colours, texture offsets) kept in
// dictionaries; nothing is rendered. Material(string name) is a convenience for the host and Resources.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        /// <summary>
        /// The string only sets the name here, whereas Unity's Material(string) constructor reads
        /// its argument as shader source.
        /// </summary>
        public Material(string name) { this.name = name; }

        public Material(Material source)
        {
            name = source.name;
            vectors = new Dictionary<string, Vector4>(source.vectors);
            floats = new Dictionary<string, float>(source.floats);
            offsets = new Dictionary<string, Vector2>(source.offsets);
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        public void SetVector(string propertyName, Vector4 vector) { vectors[propertyName] = vector; }
        public Vector4 GetVector(string propertyName)
        {
            Vector4 v;
            return vectors.TryGetValue(propertyName, out v) ? v : Vector4.zero;
        }

        // Colours share the vector slots, as in Unity.
        public void SetColor(string propertyName, Color color) { vectors[propertyName] = color; }
        public Color GetColor(string propertyName)
        {
            Vector4 v;
            return vectors.TryGetValue(propertyName, out v) ? (Color)v : Color.white;
        }

        public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
        public float GetFloat(string propertyName)
        {
            float f;
            return floats.TryGetValue(propertyName, out f) ? f : 0f;
        }

        public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
        public Vector2 GetTextureOffset(string propertyName)
        {
            Vector2 o;
            return offsets.TryGetValue(propertyName, out o) ? o : Vector2.zero;
        }
    }
}
