// Stand-in for the Unity engine (UnityEngine): TextAsset (a .txt or .bytes file under Resources).
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		internal byte[] m_bytes = new byte[0];

		public string text
		{
			get
			{
				bool bom = m_bytes.Length >= 3 && m_bytes[0] == 0xEF && m_bytes[1] == 0xBB && m_bytes[2] == 0xBF;
				return bom ? Encoding.UTF8.GetString(m_bytes, 3, m_bytes.Length - 3) : Encoding.UTF8.GetString(m_bytes);
			}
		}
	}
}
