/*
 * Blinks a UI image while the shared static ON flag is set, and clears the flag when the light
 * itself is clicked on layer 5.
 */
using UnityEngine;

public class DangerLight : MonoBehaviour
{
	public static bool ON = false;

	public Sprite on; 
	public Sprite off;

	private int state = 0;

	private UnityEngine.UI.Image image;

	// Use this for initialization
	void Start ()
	{
		image = gameObject.GetComponent<UnityEngine.UI.Image> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (ON) {
			// The sprite swaps at frames 30 and 60, so one blink cycle is 60 frames.
			state++;
			if (state == 30) {
				image.sprite = off;
			}
			if (state == 60) {
				image.sprite = on;
				state = 0;
			}

			string check = ClickCheck.check(0,5);
			if (check.Equals(gameObject.name)) {
				ON = false;
				state = 0;
				image.sprite = off;
			}
		}


		if (!ON && image.sprite == on) {
			image.sprite = off;
		}
	}
}
