/*
 * Component whose Start and OnDestroy have empty bodies, so attaching it changes no behaviour.
 */
using UnityEngine;

public class SCR_KScienceBuyCard : MonoBehaviour
{
    void Start()
    {
        


    }
	
    void OnDestroy() {
        
    }
}
