using UnityEngine;

public class InitScript : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// Sets a 960x720 window at startup.
		Screen.SetResolution (960,720,false);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
