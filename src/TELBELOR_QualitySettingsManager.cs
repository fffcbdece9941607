/*
 * Picks the render resolution and quality level once at startup. Start first caps large screens so
 * the shorter side is 720 while keeping the aspect ratio. On Android it then asks a native helper
 * for the screen layout size to tell tablets apart. Finally, matching device models or low memory
 * apply a scale factor to the capped size and the "Fastest" quality level.
 */
using UnityEngine;

public class TELBELOR_QualitySettingsManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Debug.Log ("LOG SCREEN " + Screen.width + " x " + Screen.height);

		Resolution[] resolutions = Screen.resolutions;
		foreach(Resolution rs in resolutions){
			Debug.Log ("res: " + rs.width + " x " + rs.height);
		}

		int curScreenSize = Screen.width * Screen.height;
		int lowestSupportScreenSize = 921600;
		// SetResolution takes effect only after this frame, so the downscale below scales these.
		int screenWidth = Screen.width;
		int screenHeight = Screen.height;

		// Screens at or below this pixel count keep their current size.
		if(curScreenSize > lowestSupportScreenSize){
		
			float ratio = (float)Screen.width/(float)Screen.height;
			Debug.Log ("A RATIO :" + ratio);

			// Landscape fixes the height at 720, otherwise the width. Example: a 1080 x 1920
			// screen gives a ratio of 0.5625, and 720f * 1 / ratio evaluates left to right to
			// 1280, so the result is 720 x 1280.
			if(ratio > 1f){
				int newWidth = (int)(720f * ratio);
				Screen.SetResolution(newWidth, 720, true);
				screenWidth = newWidth;
				screenHeight = 720;
			}else{
				int newHeight = (int)(720f * 1/ratio);
				Screen.SetResolution(720, newHeight, true);
				screenWidth = 720;
				screenHeight = newHeight;
			}
		}

		bool isTabletDevice = false;

		if(Application.platform == RuntimePlatform.Android){
			AndroidJavaClass deviceInfoClass = new AndroidJavaClass("com.sellaria.util.DeviceInfo");
			AndroidJavaClass configurationClass = new AndroidJavaClass("android.content.res.Configuration");
			var fieldId = AndroidJNI.GetStaticFieldID(configurationClass.GetRawClass(), "SCREENLAYOUT_SIZE_NORMAL", "I");
			var normalLayout = AndroidJNI.GetStaticIntField(configurationClass.GetRawClass(), fieldId);
			var screenLayoutSize = deviceInfoClass.CallStatic<int>("GetScreenType");		


			// A layout size above the platform's normal constant counts as a tablet; off Android
			// the flag stays false.
			if (screenLayoutSize > normalLayout) { //xlarge ,large

				isTabletDevice = true;

			}			
		}
		
		Debug.Log("deviceModel : " + SystemInfo.deviceModel);

		//only need to deal with low end device
		if (SystemInfo.deviceModel.Contains("SGPT1"))
		{
			Debug.Log("Applying downscale!!");
			float scalTo = 0.8f;
			Screen.SetResolution((int)(screenWidth * scalTo), (int)(screenHeight * scalTo), true);
			SetQualityLevelByName("Fastest");
		}		
		else if ( SystemInfo.deviceModel.Contains("P7500") || SystemInfo.deviceModel.Contains("N7000") )
		{
			Debug.Log("Applying downscale!!");
			float scalTo = 0.75f;
			Screen.SetResolution((int)(screenWidth * scalTo), (int)(screenHeight * scalTo), true);
			SetQualityLevelByName("Fastest");
		}
		else if ( SystemInfo.deviceModel.Contains("LT15") || SystemInfo.deviceModel.Contains("VMT11") || SystemInfo.deviceModel.Contains("SLT18") || SystemInfo.deviceModel.Contains("T112") )
		{
			Debug.Log("Applying downscale!!");
			float scalTo = 0.75f;
			Screen.SetResolution((int)(screenWidth * scalTo), (int)(screenHeight * scalTo), true);
			SetQualityLevelByName("Fastest");
		}	
		else if ( SystemInfo.deviceModel.Contains("S510")  || SystemInfo.deviceModel.Contains("A9191")  || SystemInfo.deviceModel.Contains("Z710e") )
		{
			Debug.Log("Applying downscale!!");
			float scalTo = 0.7f;
			Screen.SetResolution((int)(screenWidth * scalTo), (int)(screenHeight * scalTo), true);
			SetQualityLevelByName("Fastest");
		}
		else if ( SystemInfo.deviceModel.Contains("PB9100") || SystemInfo.deviceModel.Contains("P1000") )
		{
			Debug.Log("Applying downscale!!");
			float scalTo = 0.5f;
			Screen.SetResolution((int)(screenWidth * scalTo), (int)(screenHeight * scalTo), true);
			SetQualityLevelByName("Fastest");
		}	
		else if ( !isTabletDevice && SystemInfo.systemMemorySize > 0 && SystemInfo.systemMemorySize <= 600)
		{
			Debug.Log("Applying downscale!!");
			float scalTo = 0.8f;
			Screen.SetResolution((int)(screenWidth * scalTo), (int)(screenHeight * scalTo), true);
			SetQualityLevelByName("Fastest");
		}
	}
	
	/// <summary>
	/// Searches QualitySettings.names for an exact, case-sensitive match and applies the first
	/// matching index; with no match, the level is left unchanged and an error is logged.
	/// </summary>
	private void SetQualityLevelByName(string name)
	{
		int count = QualitySettings.names.Length;
		for (int i = 0; i < count; i++)
		{
			if (name == QualitySettings.names[i])
			{
				QualitySettings.SetQualityLevel(i);
				return;
			}
		}
		
		Debug.LogError("unsupported quality level");
	}
	
	void OnDestroy () {
	
	}
}
