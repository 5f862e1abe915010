/*
 * Holds two pages of three values and labels that InfoItem children read. Clicks on objects named
 * Left and Right on layer 8 switch pages, wrapping at both ends.
 */
using UnityEngine;

public class Info : MonoBehaviour
{
	private Stats manager;
	private int page;

	public double[] data = new double[3];
	public string[] names = new string[3];
	// Use this for initialization
	void Start ()
	{
		manager = GameObject.Find ("Canvas").GetComponent<Stats> ();

		data = data0;
		names = names0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		string check = ClickCheck.check (0,8);
		if (!check.Equals ("NULL")) {
			Debug.Log(check);
		}
		
		if (check.Equals ("Left")) {
			Debug.Log("Left");
			page--;
		} else if (check.Equals ("Right")) {
			Debug.Log("Right");
			page++;
		}
		
		// With pages at 2, going left from 0 gives -1, which wraps to 1.
		if (page == -1) {
			page = pages -1;
		} else if (page == pages) {
			page = 0;
		}
		
		if (page == 0) {
			data = data0;
			names = names0;
		}
		
		if (page == 1) {
			data = data1;
			names = names1;
		}
		
		// On page 0, data points at the same array as data0, so these writes show up there without
		// reassigning.
		data0 [0] = manager.oxygen;
		data0 [1] = manager.temperature;
		data0 [2] = manager.fuel;
	}

	private double[] data0 = new double[3]{0,0,0};
	private string[] names0 = new string[3]{"O2/CO2", "Climate", "Fuel"};

	private double[] data1 = new double[3]{75,0,0};
	private string[] names1 = new string[3]{"Placeholder", "","",};

	private int pages = 2;

}
