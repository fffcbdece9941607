/*
 * On Start, activates the GameObject of each entry in m_entitiesToActivate and logs a warning for
 * each one. It skips entries with no object and entries whose m_excludeBuild is GooglePlay.
 * OnDestroy then drops all the references.
 */
using UnityEngine;

public class GenericActivator : MonoBehaviour {
	
	public enum BuildType
	{
		None,
		IoS,
		GooglePlay,
		Amazon
	}
	
	[System.Serializable]
	public class Entity
	{
		public GameObject m_object;
		public BuildType m_excludeBuild;
		public iPhoneGeneration m_excludeModel;
	}
	
	public Entity[] m_entitiesToActivate;
	
	void Start () 
	{
		for( int i = 0; i < m_entitiesToActivate.Length; ++i )
		{
			if(!m_entitiesToActivate[i].m_object)
				continue;
			
			// Only the GooglePlay exclusion is checked, so entries marked None, IoS or Amazon are
			// activated.
			if( m_entitiesToActivate[i].m_excludeBuild == BuildType.GooglePlay )
				continue;
			
			m_entitiesToActivate[i].m_object.SetActive( true );
			Debug.LogWarning("Activating: " + m_entitiesToActivate[i].m_object.name );
		}
	}
	
	void OnDestroy()
	{
		for( int i = 0; i < m_entitiesToActivate.Length; ++i )
		{
			if( m_entitiesToActivate[i] != null )
			{
				m_entitiesToActivate[i].m_object = null;
				m_entitiesToActivate[i] = null;
			}
		}
		
		m_entitiesToActivate = null;
	}
}
