// Stand-in for UnityEngine.TextAsset: a text or binary file loaded by Resources.Load.
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        internal TextAsset(string name, byte[] bytes)
        {
            this.name = name;
            m_Bytes = bytes;
        }

        public override string ToString() { return text; }

        public byte[] bytes { get { return m_Bytes; } }

        /// The bytes read as UTF-8 (a byte-order mark is skipped).
        public string text
        {
            get { return new StreamReader(new MemoryStream(m_Bytes), Encoding.UTF8, true).ReadToEnd(); }
        }
    }
}
