// Stand-in for the Unity engine (UnityEngine): Renderer (keeps its material and enabled flag; draws nothing).
namespace UnityEngine
{
	public class Renderer : Component
	{
		[SerializeField] bool m_Enabled = true;
		[SerializeField] Material m_Material;
		Material m_ownMaterial;

		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		public Material sharedMaterial
		{
			get { return m_Material; }
			set { m_Material = value; m_ownMaterial = null; }
		}

		// As the engine: the first read gives this renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				if (m_Material != null && !ReferenceEquals(m_ownMaterial, m_Material))
				{
					m_Material = new Material(m_Material);
					m_ownMaterial = m_Material;
				}
				return m_Material;
			}
			set { m_Material = value; m_ownMaterial = value; }
		}

		// No mesh: an empty box at the object's position.
		public Bounds bounds
		{
			get { return new Bounds(transform.position, Vector3.zero); }
		}
	}
}
