/*
 * Starts an asynchronous engine load of a level by name and returns its operation.
 */
using UnityEngine;

public static class LoadingUtility
{
	public static AsyncOperation LoadLevelAsync(string levelName)
	{
		return Application.LoadLevelAsync(levelName);
	}
}
