/*
 * Keeps one persistent object that talks to an Android Java plugin about fuel notifications. On
 * pause or quit, it passes the fuel manager's remaining time in milliseconds to the plugin's
 * appExit. On start and resume, it calls the plugin's StopService. Both calls do nothing on other
 * platforms, and appExit also does nothing while notifications are off in player preferences.
 */
using UnityEngine;

public class FuelPushServiceHandler : MonoBehaviour
{

    public static AndroidJavaObject fuelPushServiceApi;

    // Use this for initialization
    void Start()
    {
        // The count includes this object if it carries the tag, so more than one match means a
        // copy already exists and this one removes itself.
        if (GameObject.FindGameObjectsWithTag("FuelServiceManager").Length > 1)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJNI.AttachCurrentThread();
        }

        // Stopping the service at launch matches the resume path.
        AppResume();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void AppExit(int timeToNotify)
    {
        // Both guards return before any Java class is touched.
        if (!PlayerPreferenceManager.IsNotificationOn())
            return;
        if (Application.platform != RuntimePlatform.Android)
            return;

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                using (AndroidJavaClass ajc = new AndroidJavaClass("com.velmevo.fuelPushManager.MainActivity"))
                    ajc.CallStatic("appExit", timeToNotify, 24 * 60 * 60, -100, -100, -100, -100);
            }
        }

    }

    public void AppResume()
    {
        if (Application.platform != RuntimePlatform.Android)
            return;

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                using (AndroidJavaClass ajc = new AndroidJavaClass("com.velmevo.fuelPushManager.MainActivity"))
                    ajc.CallStatic("StopService");

            }
        }

    }

    void OnApplicationPause(bool pauseStatus)
    {

        if (pauseStatus)
        {
            // Only if the fuel manager is ready
            if (FuelManager.isInitalized())
            {
                Debug.Log("EnergyTime" + FuelManager.RemainingSeconds);
                // For example, 120.5 seconds left gives AppExit(120500), while 5 seconds or fewer
                // sends -2000 instead.
                if (FuelManager.RemainingSeconds > 5f)
                {
                    print("OnApplicationPAUSE.... Timer" + FuelManager.RemainingSeconds);
                    AppExit((int)(FuelManager.RemainingSeconds * 1000));
                }
                else
                {
                    AppExit(-2000);
                }
            }
        }
        else
        {
            print("OnApplicationResume");
            AppResume();
        }
    }

    void OnApplicationQuit()
    {
        // Unlike the pause path, this sends the remaining time without the initialization check or
        // the 5-second threshold.
        AppExit((int)(FuelManager.RemainingSeconds * 1000));
    }
}
