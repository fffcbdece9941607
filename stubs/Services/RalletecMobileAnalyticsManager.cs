// Stand-in for the Ralletec mobile analytics service (RalletecMobileAnalyticsManager): events go to the log.
using UnityEngine;

public class RalletecMobileAnalyticsManager
{
	static RalletecMobileAnalyticsManager m_instance;

	public static RalletecMobileAnalyticsManager getInstance()
	{
		if(m_instance == null)
			m_instance = new RalletecMobileAnalyticsManager();
		return m_instance;
	}

	public void SendEvent(string eventName, string param1, string param2 = null, string param3 = null, string param4 = null)
	{
		Debug.Log(string.Format("Analytics (Ralletec): {0} {1} {2} {3} {4}", eventName, param1, param2, param3, param4).TrimEnd());
	}
}
