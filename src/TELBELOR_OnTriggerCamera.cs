/*
 * Hides the renderers of objects entering this trigger, except those on layer 8, and shows them
 * again when they leave. Entered objects are tracked in m_buildings so OnDisable can re-activate
 * and show any still inside before clearing the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class TELBELOR_OnTriggerCamera : MonoBehaviour
{
	
	List<GameObject> m_buildings;
	// Use this for initialization
	void Start ()
	{
		m_buildings = new List<GameObject>();
		gameObject.layer = 15;	
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.layer == 8) return;
		m_buildings.Add(other.gameObject);
		other.gameObject.renderer.enabled = false;
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.layer == 8) return;
		m_buildings.Remove(other.gameObject);
		if(!other.gameObject.activeSelf)
		{
			other.gameObject.SetActive(true);
		}
		other.gameObject.renderer.enabled = true;
	}
	
	void OnDisable()
	{		
		if(m_buildings == null)return;
		    for(int i=0; i < m_buildings.Count;++i)
			{
				// Unity's null check skips tracked objects destroyed while they were hidden.
				if(m_buildings[i])
				{
					m_buildings[i].SetActive(true);
					m_buildings[i].renderer.enabled = true;
				}
			}
			
		m_buildings.Clear();	
	}
	
	void OnDestroy() {		
		if(m_buildings != null) {
			m_buildings.Clear();
			m_buildings = null;
		}
	}
}
