/*
 * Displays the shared power level on a slider whose maximum is fixed at the starting power, and
 * sets the danger light as power passes near 100, near 50 or below 10.
 */
using UnityEngine;

public class Power : MonoBehaviour
{

	private float power;

	private UnityEngine.UI.Slider slider;


	private Stats manager;

	// Use this for initialization

	void Start ()
	{
		slider = gameObject.GetComponent<UnityEngine.UI.Slider> ();

		manager = GameObject.Find ("Canvas").GetComponent<Stats> ();
		power = (float) manager.power;
		slider.maxValue = power;
		Debug.Log (power);	
	}
	
	// Update is called once per frame
	void Update ()
	{
		power = (float) manager.power;
		slider.value = power;
		if (power > slider.maxValue) {
			power = slider.maxValue;
		} 

		if ((power < 105 && power > 95) || (power < 55 && power > 45) || power < 10) {
			DangerLight.ON = true;
		}
	}
}
