// Stand-in for the Unity engine (UnityEngine): GUIText (keeps its text; draws nothing).
namespace UnityEngine
{
	public class GUIText : Behaviour
	{
		[SerializeField] string m_Text = "";

		public string text
		{
			get { return m_Text; }
			set { m_Text = value; }
		}
	}
}
