/*
 * On Android, Awake stores this instance and creates a Java object for the named class; elsewhere
 * both statics stay null.
 */
using UnityEngine;

public class DFPController : MonoBehaviour {

	private static DFPController s_Controller;
	private static AndroidJavaObject jo;
	
	void Awake()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			s_Controller = this;
			jo = new AndroidJavaObject("com.example.dfp.dfp");
		}
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
