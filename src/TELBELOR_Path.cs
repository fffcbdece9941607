/*
 * Walks this object node by node along the nodes array, 0.2 units per frame.
 */
using UnityEngine;

public class TELBELOR_Path : MonoBehaviour 
{
	public Transform[] nodes;
	private int i;
	private Transform target;
	// Use this for initialization
	void Start () 
	{
		target = nodes[i];
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Moves only while a node exists after i: with three nodes it heads for nodes[0], then
		// nodes[1], and halts once i becomes 2.
		if(i + 1 < nodes.Length)
		{
			transform.LookAt(target.position);
			transform.Translate(Vector3.forward*0.2f);
			if(Vector3.Distance(transform.position, nodes[i].position) < 0.2f)
			{
				target = nodes[i+1];
				++i;
			}
		
		}
	}
	
	void OnDestroy() {
		nodes = null;
		target = null;
	}
}
