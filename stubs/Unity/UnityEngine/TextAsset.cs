// Stand-in for Unity's UnityEngine.TextAsset: the contents of a text or bytes file under Resources.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] m_Bytes;

        internal TextAsset(byte[] bytes)
        {
            m_Bytes = bytes;
        }

        public string text => new UTF8Encoding(false).GetString(m_Bytes).TrimStart('\uFEFF');
        public byte[] bytes => m_Bytes;
    }
}
