// Stand-in for Unity's TextAsset: the text and bytes of a resource file.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly string content;
        readonly byte[] data;

        public TextAsset() : this(string.Empty) { }
        public TextAsset(string text) : this(string.Empty, text, System.Text.Encoding.UTF8.GetBytes(text)) { }
        internal TextAsset(string name, string text, byte[] bytes)
        {
            this.name = name;
            content = text;
            data = bytes;
        }

        public string text { get { return content; } }
        public byte[] bytes { get { return (byte[])data.Clone(); } }
        public override string ToString() { return content; }
    }
}
