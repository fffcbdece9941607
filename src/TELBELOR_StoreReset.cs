using UnityEngine;

public class TELBELOR_StoreReset : MonoBehaviour
{
    public UIDraggablePanel dragPanel;

    /// <summary>
    /// When set, clicks are ignored while the device reports no network.
    /// </summary>
    public bool m_isHackForPPB = false; // Cheesy hack for pay per bon network issue.
    public void OnClick()
	{
        // Cheesy hack for pay per bon network issue.
		if(m_isHackForPPB && Application.internetReachability == NetworkReachability.NotReachable && 
        	Application.internetReachability != NetworkReachability.ReachableViaCarrierDataNetwork &&
        	Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork)
			return;

		if (dragPanel != null)
		{
			// A zero relative position puts the list back at its start when reset.
			dragPanel.relativePositionOnReset = new Vector2(0,0);
			dragPanel.ResetPosition();
		}
	}
    
	/// <summary>
    /// This function is called when the MonoBehaviour will be destroyed.
    /// </summary>
	void OnDestroy ()
	{
        dragPanel = null;
	}
}
