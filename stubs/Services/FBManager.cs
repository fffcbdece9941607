// Stand-in for the Facebook sign-in plugin (FBManager): signs in as the FB_USER_NAME setting's user and answers posts as done.
using System;
using System.Collections.Generic;
using UnityEngine;

public class FBManager
{
	public enum FBError
	{
		Okay,
		Failed,
	}

	public enum FBAudience
	{
		All,
	}

	public enum FBPublishParams
	{
		Name,
		Message,
		Picture,
		Link,
	}

	public delegate void FBCallback(FBError error);

	static FBManager m_instance;

	bool m_loggedIn;
	string m_userName = string.Empty;

	public static FBManager Instance
	{
		get
		{
			if(m_instance == null)
				m_instance = new FBManager();
			return m_instance;
		}
	}

	public string FullName { get { return m_userName; } }
	public string FacebookName { get { return m_userName; } }

	public bool IsLoggedIn()
	{
		return m_loggedIn;
	}

	// Answers at once through the callback, as the service does once the user has signed in.
	public void Login(string[] permissions, FBCallback callback)
	{
		// The permissions are ignored and no one is asked; the Facebook sign-in prompts the user
		// to grant them.
		FBError error = FBError.Failed;
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			string name = Environment.GetEnvironmentVariable("FB_USER_NAME");
			m_userName = string.IsNullOrEmpty(name) ? "Player" : name;
			m_loggedIn = true;
			error = FBError.Okay;
		}
		Debug.Log("Facebook: login " + error + (m_loggedIn ? " as " + m_userName : ""));
		if(callback != null)
			callback(error);
	}

	public void Logout()
	{
		m_loggedIn = false;
		m_userName = string.Empty;
		Debug.Log("Facebook: logged out");
	}

	public void PublishToFeed(Dictionary<FBPublishParams, object> publishParams, FBAudience audience, FBCallback callback)
	{
		// The audience is ignored and nothing is posted; only the outcome is logged.
		FBError error = FBError.Okay;
		if(!m_loggedIn || Application.internetReachability == NetworkReachability.NotReachable)
			error = FBError.Failed;
		object name, message;
		publishParams.TryGetValue(FBPublishParams.Name, out name);
		publishParams.TryGetValue(FBPublishParams.Message, out message);
		Debug.Log("Facebook: post to feed " + error + ": " + name + ": " + message);
		if(callback != null)
			callback(error);
	}
}
