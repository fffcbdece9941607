// Stand-in for the Zapak mobile analytics service (ZapakMobileAnalyticsManager): events go to the log.
using UnityEngine;

public class ZapakMobileAnalyticsManager
{
	static ZapakMobileAnalyticsManager m_instance;

	public static ZapakMobileAnalyticsManager getInstance()
	{
		if(m_instance == null)
			m_instance = new ZapakMobileAnalyticsManager();
		return m_instance;
	}

	public void SendEvent(string eventName, string param1, string param2, string param3, string param4)
	{
		Debug.Log(string.Format("Analytics (Zapak): {0} {1} {2} {3} {4}", eventName, param1, param2, param3, param4).TrimEnd());
	}
}
