/*
 * Static helpers. One is a coroutine that waits a span of real time whatever the time scale; the
 * other checks on Android whether a given package is installed.
 */
using System.Collections;
using UnityEngine;

public static class ElmevoUtilities
{
    public static IEnumerator WaitForRealTime(float delay)
    {
        while (true)
        {
            // The end time comes from realtimeSinceStartup, so the wait still ends while
            // Time.timeScale is 0.
            float pauseEndTime = Time.realtimeSinceStartup + delay;
            while (Time.realtimeSinceStartup < pauseEndTime)
            {
                yield return 0;
            }
            break;
        }
    }

	public static bool checkPackageAppIsPresent(string package)
	{
        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        
        AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity");
		
        AndroidJavaObject PackageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
        
        // Walks the PackageManager's installed-package list and compares each name exactly,
        // returning true at the first match.
        AndroidJavaObject appList = PackageManager.Call<AndroidJavaObject>("getInstalledPackages", 0);
        int num = appList.Call<int>("size");
        
        for (int i = 0; i < num; i++)
        {   
            AndroidJavaObject appInfo = appList.Call<AndroidJavaObject>("get", i);
            string packageNew = appInfo.Get<string>("packageName");
            if(packageNew.CompareTo(package) == 0){
                return true;
            }
        }
		
		return false;
	}  
}
