/*
 * Shows one entry of the parent Info, picked by ID, as a title and a slider value, refreshed every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoItem : MonoBehaviour
{

	public int ID;
	private Text title;
	private string titleString;
	private Slider slider;
	private Info parent;
	private double data;

	// Use this for initialization
	void Start ()
	{
		// Takes the first Text and Slider on child objects named Title and Slider; ID must index
		// the parent's three-element arrays.
		title = gameObject.transform.FindChild("Title").GetComponents<Text>()[0];
		slider = gameObject.transform.FindChild("Slider").GetComponents<Slider>()[0];
		parent = gameObject.transform.parent.GetComponent<Info>();

		titleString = parent.names[ID];
		data = parent.data[ID];

		title.text = titleString;
		slider.value = (float) data;
	}
	
	// Update is called once per frame
	void Update ()
	{
		titleString = parent.names[ID];
		data = parent.data[ID];
		title.text = titleString;
		slider.value = (float) data;
	}
}
