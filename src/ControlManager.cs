/*
 * Copies the state of six named switch objects into public flags each frame, which Stats reads to
 * decide what draws power. The master switch overrides the rest: when it is off, the danger light
 * is set and four subsystem flags are forced off, while the generator flag still follows its own
 * switch.
 */
using UnityEngine;

public class ControlManager : MonoBehaviour
{
	public bool master;
	public bool lifeSupport;
	public bool control;
	public bool climateControl;
	public bool comms;
	public bool generator;
	// Use this for initialization
	void Start ()
	{
		masterSwitch = GameObject.Find ("masterSwitch").GetComponent<OnClick>();
		lifeSupportSwitch = GameObject.Find ("lifeSupportSwitch").GetComponent<OnClick>();
		controlSwitch = GameObject.Find ("controlSwitch").GetComponent<OnClick>();
		climateSwitch = GameObject.Find ("climateSwitch").GetComponent<OnClick>();
		commSwitch = GameObject.Find ("commSwitch").GetComponent<OnClick>();
		generatorSwitch = GameObject.Find ("generatorSwitch").GetComponent<OnClick>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		master = masterSwitch.state;
		lifeSupport = lifeSupportSwitch.state;
		control = controlSwitch.state;
		climateControl = climateSwitch.state;
		comms = commSwitch.state;
		generator = generatorSwitch.state;
		// Overrides come after copying so they win for this frame; the next frame copies the
		// switch states again.
		if (!master) {
			DangerLight.ON = true;
			lifeSupport = false;
			control = false;
			climateControl = false;
			comms = false;
		}
	}

	private OnClick masterSwitch;
	private OnClick lifeSupportSwitch;
	private OnClick controlSwitch;
	private OnClick climateSwitch;
	private OnClick commSwitch;
	private OnClick generatorSwitch;

}
