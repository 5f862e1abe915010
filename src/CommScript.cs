/*
 * Plays a scripted radio exchange by counting frames while the shared Stats says comms are on. It
 * appends lines to a UI Text, damages the spaceship at one step and finally turns on power drain
 * in Stats.
 */
using UnityEngine;
using UnityEngine.UI;

public class CommScript : MonoBehaviour {

	private Text text;

	private int timer;

	private SpaceshipScript spaceship;
	private Stats manager;
	// Use this for initialization
	void Start () {
		text = gameObject.GetComponent<Text> ();
		text.text = "";
		spaceship = GameObject.Find ("Spaceship").GetComponent<SpaceshipScript>();
		manager = GameObject.Find("Canvas").GetComponent<Stats>();

	}
	
	// Update is called once per frame
	void Update () {
		// Counts every frame even with comms off, so a step whose frame passes while comms are
		// down is never replayed.
		timer++;
		if (manager.comms) {
			if (timer == 500) {
				text.text += "CAPCOM: FLIGHT 13, you have reached orbit\n";
			}
			if (timer == 800) {
				spaceship.damage();
			}
			if (timer == 1000) {
				text.text += "FLIGHT 13: CAPCOM we have a problem!\n";
			}
			if (timer == 1300) {
				text.text += "FLIGHT 13: We have lost both solar panels and are loosing power.\n";
			}
			if (timer == 1800) {
				text.text += "CAMCOM: FLIGHT 13, Regulate power as best you can until we can find a solution\n";
			}
			if (timer == 2100) {
				text.text += "FLIGHT 13: Will do, over and out";
				manager.usePower  = true;
			}
		}

	}
}
