/*
 * Shows an Android toast through a Java plugin. The current Unity activity is fetched on the first
 * call and cached. Each call gets the plugin's instance, gives it the activity as context, and
 * shows the message on the activity's UI thread.
 */
using UnityEngine;

public static class GestoreAndroid{

	private static AndroidJavaObject activityContext = null;
	private static AndroidJavaObject toastExample = null;


	public static void Toast(string testo) {
		if (toastExample == null)
		{
			using(AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
			activityContext = activityClass.GetStatic<AndroidJavaObject>("currentActivity");   
			}
		}
		
		using (AndroidJavaClass pluginClass = new AndroidJavaClass("com.lannodor.toastplugin.Bridge"))
		{
			if(pluginClass != null)
			{
				toastExample = pluginClass.CallStatic<AndroidJavaObject>("instance");
				toastExample.Call("setContext", activityContext);
				activityContext.Call("runOnUiThread", new AndroidJavaRunnable(() =>
				{
					toastExample.Call("showMessage",testo);
				}));
			}
		}   
	}
}
