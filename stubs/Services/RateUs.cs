// Stand-in for the rate-us prompt plugin (RateUs): opening it only logs.
using UnityEngine;

public class RateUs
{
	static RateUs m_instance;

	public static RateUs Instance
	{
		get
		{
			if(m_instance == null)
				m_instance = new RateUs();
			return m_instance;
		}
	}

	public void Open()
	{
		Debug.Log("RateUs: prompt opened");
	}
}
