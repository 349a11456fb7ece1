// Stand-in for Unity's AudioClip: a named clip with a length in seconds (read from a WAV header when there is one).
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        float clipLength;

        public AudioClip(string name, float length)
        {
            this.name = name;
            clipLength = length;
        }

        public float length { get { return clipLength; } }

        // Seconds of a PCM WAV file (data size / byte rate); 0 when the bytes are not one.
        internal static float WavLength(byte[] b)
        {
            if (b.Length < 12 || b[0] != 'R' || b[1] != 'I' || b[2] != 'F' || b[3] != 'F') return 0f;
            int byteRate = 0;
            for (int pos = 12; pos + 8 <= b.Length;)
            {
                string id = System.Text.Encoding.ASCII.GetString(b, pos, 4);
                int size = BitConverter.ToInt32(b, pos + 4);
                if (id == "fmt " && pos + 20 <= b.Length) byteRate = BitConverter.ToInt32(b, pos + 16);
                if (id == "data") return byteRate > 0 ? (float)size / byteRate : 0f;
                if (size < 0) break;
                pos += 8 + size + (size & 1);
            }
            return 0f;
        }
    }
}
