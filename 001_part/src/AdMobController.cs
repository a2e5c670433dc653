/*
 * On Android only, Awake stores this instance and a newly created Java object in static fields.
 */
using UnityEngine;
using System;

[Serializable]
public class AdMobController : MonoBehaviour
{
	private static AdMobController s_Controller;
	private static AndroidJavaObject jo;
	
	void Awake ()
	{
		// On other platforms both static fields stay null.
		if(Application.platform == RuntimePlatform.Android)
		{
			s_Controller = this;
			jo = new AndroidJavaObject("com.example.dfp.dfp");
		}
	}
}
