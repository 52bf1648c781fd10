/*
 * Calls the static showInterstitial method of a Java class through Unity's Android bridge on
 * start, keeping "Success!" or the exception message for OnGUI to draw full screen when DebugMode
 * is set.
 */
using System;
using UnityEngine;

public class FullScreenBanner : MonoBehaviour
{
    public bool DebugMode;

    /// <summary>
    /// Empty until Show runs, so the debug label draws nothing before then.
    /// </summary>
    private string msg = string.Empty;
		
	private void Start()
	{		
		Show();
		Debug.Log("FullScreenBanner Show");
    }
		
	public void Show()
	{
		try
		{
			var androidJavaObject = new AndroidJavaObject("com.am.unity.Events",new object[0]);
			androidJavaObject.CallStatic("showInterstitial",new object[0]);

            msg = "Success!";
        }
        catch (Exception e)
        {
            msg = e.Message;
        }
    }

    private void OnGUI()
    {
        if (DebugMode)
        {
            GUI.Label(new Rect(0, 0, Screen.width, Screen.height), msg);
        }
    }
}
