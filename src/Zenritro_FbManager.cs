/*
 * Starts the Facebook SDK on wake if it is not yet initialized, and logs an app activation at
 * startup and on every resume.
 */
using UnityEngine;
using Facebook.Unity;


public class Zenritro_FbManager : MonoBehaviour
{
	private void Awake()
	{
		if (FB.IsInitialized)
		{
			FB.ActivateApp(); 
		}
		else
		{
			FB.Init(() => 
				{
					FB.ActivateApp(); //activating facebook app
					Zenritro_Utils2018.jarToast("2Fb activated..",true,true);
				});
		}
	}
	void OnApplicationPause (bool pauseStatus)
	{
		if (!pauseStatus && FB.IsInitialized) { // Resume The App
			FB.ActivateApp();
		}
	}
}
