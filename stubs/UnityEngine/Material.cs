// Stand-in for the Unity engine (UnityEngine): Material (keeps its colour and textures).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		[SerializeField] Color m_Color = Color.white;
		Dictionary<string, Texture> m_textures = new Dictionary<string, Texture>();
		Dictionary<string, float> m_floats = new Dictionary<string, float>();

		public Material() { }

		public Material(Material source)
		{
			name = source.name;
			m_Color = source.m_Color;
			m_textures = new Dictionary<string, Texture>(source.m_textures);
			m_floats = new Dictionary<string, float>(source.m_floats);
		}

		/// <summary>
		/// Held apart from the property tables here, so HasProperty("_Color") stays false after
		/// setting it; in Unity, color is the _Color property.
		/// </summary>
		public Color color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public Texture GetTexture(string propertyName)
		{
			Texture t;
			return m_textures.TryGetValue(propertyName, out t) ? t : null;
		}

		public void SetTexture(string propertyName, Texture texture) { m_textures[propertyName] = texture; }

		public void SetFloat(string propertyName, float value) { m_floats[propertyName] = value; }

		public float GetFloat(string propertyName)
		{
			float f;
			return m_floats.TryGetValue(propertyName, out f) ? f : 0f;
		}

		// No shader: a property exists once a value has been set for it.
		public bool HasProperty(string propertyName)
		{
			return m_floats.ContainsKey(propertyName) || m_textures.ContainsKey(propertyName);
		}
	}
}
