// Stand-in for Unity's TextAsset: the text of a resource file.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly string content;

        internal TextAsset(string name, string text)
        {
            this.name = name;
            content = text;
        }

        public string text { get { return content; } }
        public override string ToString() { return content; }
    }
}
