/*
 * Runs the life-support simulation once power use is enabled. Each frame it drains power for each
 * enabled subsystem read from ControlManager, restores or lets oxygen and temperature decay, burns
 * fuel for generator power, and raises the danger light near low thresholds. The first resource to
 * reach zero writes its name into the game over text.
 */
using UnityEngine;

public class Stats : MonoBehaviour
{

	private ControlManager controls;
	private UnityEngine.UI.Text gameOver;

	public bool usePower = false;
	public double power = 1000;

	public double oxygen = 100;

	public double temperature = 100;

	public double fuel = 100;

	public bool comms = true;

	private string gameOverString = "Game Over\nout of\n";
	// Use this for initialization
	void Start ()
	{
		controls = GameObject.Find ("Controls").GetComponent<ControlManager> ();
		gameOver = GameObject.Find ("Game Over").GetComponent<UnityEngine.UI.Text> ();
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!usePower) {
			return;
		}
		if (controls.climateControl) {
			power-=0.01;
			if (temperature < 100) {
				temperature += 0.02;
			}
		} else {
			temperature -= 0.002;

			if (temperature <= 11 && temperature >= 9) {
				DangerLight.ON = true;
			}
		}

		if (controls.lifeSupport) {
			power-=0.05;
			if (oxygen < 100) {
				oxygen+=1;
			}
		} else {
		
			oxygen-= 0.1;

			if (oxygen<=16 && oxygen >= 14) {
				DangerLight.ON = true;
			}
		}

		if (controls.generator && fuel > 0) {
			fuel -=0.01;
			power+=0.1;
		}

		if (fuel <= 11 && fuel >= 9) {
			DangerLight.ON = true;
		}

		comms = controls.comms;
		if (comms) {
			power-=0.01;
		}

		if (controls.control) {
			power -= 0.001;
		}

		// Only the first exhausted resource is appended: afterwards the string ends with a name,
		// not a newline, so later checks fail.
		if (power <= 0 && gameOverString.EndsWith("\n")) {
			gameOverString += "Power";
			gameOver.text = gameOverString;
		}
		if (oxygen <= 0 && gameOverString.EndsWith("\n")) {
			gameOverString += "Oxygen";
			gameOver.text = gameOverString;
		}
		if (temperature <= 0 && gameOverString.EndsWith("\n")) {
			gameOverString += "Climate";
			gameOver.text = gameOverString;
		}
	}
}
