/*
 * Drives the game only through Player and the scene it builds: the constructor resets the shared
 * static danger light, rebuilds the scene and runs one frame so that every Start has run, and each
 * test then clicks objects by name, runs frames and reads components back by object name. Frame
 * counts in the tests are totals since that first frame, so a change to a script's timing or
 * per-frame rates shows up here as exact numbers.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so that the tests, which share the scene, run one at a time.
public class GameTests
{
	public GameTests ()
	{
		// Load clears only the scene, so this static flag would otherwise carry over from the test
		// before.
		DangerLight.ON = false;
		Player.Load ();
		Player.Run (1);
	}

	private static T Find<T> (string name) where T : Component
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	private static string Sprite (string name)
	{
		return Find<Image> (name).sprite.name;
	}

	private static Transform Item (int id, string child)
	{
		return GameObject.Find ("Item" + id).transform.FindChild (child);
	}

	private static void AssertItem (int id, string title, double value)
	{
		Assert.Equal (title, Item (id, "Title").GetComponent<Text> ().text);
		// Compares to three decimal places.
		Assert.Equal (value, Item (id, "Slider").GetComponent<Slider> ().value, 3);
	}

	[Fact]
	public void StartsWindowedWithFullPowerAndInfo ()
	{
		// The stub's Screen fields start at 0, so these values can only come from a script during
		// the first frame.
		Assert.Equal (960, Screen.width);
		Assert.Equal (720, Screen.height);
		Assert.False (Screen.fullScreen);
		// The stub's Slider starts with a maxValue of 1 and clamps to it, so reading 1000 means a
		// script has raised the bar's maxValue.
		Assert.Equal (1000, Find<Slider> ("Power").value);
		AssertItem (0, "O2/CO2", 100);
		AssertItem (1, "Climate", 100);
		AssertItem (2, "Fuel", 100);
	}

	[Fact]
	public void PlainSwitchTogglesOnLeftClickOnly ()
	{
		Player.Click ("lifeSupportSwitch", 0);
		Assert.Equal ("off", Sprite ("lifeSupportSwitch"));
		Assert.False (Find<OnClick> ("lifeSupportSwitch").state);
		// A right click on a switch without a cover changes nothing.
		Player.Click ("lifeSupportSwitch", 1);
		Assert.Equal ("off", Sprite ("lifeSupportSwitch"));
		Player.Click ("lifeSupportSwitch", 0);
		Assert.Equal ("on", Sprite ("lifeSupportSwitch"));
		Assert.True (Find<OnClick> ("lifeSupportSwitch").state);
	}

	[Fact]
	public void CoveredSwitchTogglesOnlyWithTheCoverUp ()
	{
		// Load makes only masterSwitch covered; a left click with the cover down leaves it on.
		Player.Click ("masterSwitch", 0);
		Assert.Equal ("case_down_ON", Sprite ("masterSwitch"));
		Assert.True (Find<OnClick> ("masterSwitch").state);
		Player.Click ("masterSwitch", 1);
		Assert.Equal ("case_up_ON", Sprite ("masterSwitch"));
		Player.Click ("masterSwitch", 0);
		Assert.Equal ("case_up_OFF", Sprite ("masterSwitch"));
		Assert.False (Find<OnClick> ("masterSwitch").state);
		Player.Click ("masterSwitch", 1);
		Assert.Equal ("case_down_OFF", Sprite ("masterSwitch"));
	}

	[Fact]
	public void MasterOffCutsFourSystemsAndRaisesTheLight ()
	{
		ControlManager controls = Find<ControlManager> ("Controls");
		Player.Click ("masterSwitch", 1);
		Player.Click ("masterSwitch", 0);
		// Controls was added before the switches and Call runs Update in scene order, so anything
		// ControlManager reads from a switch in its Update sees a click only on the next frame;
		// hence the extra frame before checking.
		Player.Run (1);
		Assert.False (controls.master);
		Assert.False (controls.lifeSupport || controls.control || controls.climateControl || controls.comms);
		Assert.True (controls.generator);
		Assert.True (Find<OnClick> ("lifeSupportSwitch").state);
		Assert.True (DangerLight.ON);

		Player.Click ("masterSwitch", 0);
		Player.Run (1);
		Assert.True (controls.master && controls.lifeSupport && controls.control && controls.climateControl && controls.comms);
	}

	[Fact]
	public void RadioReportsDamageAndStartsTheDrain ()
	{
		Text radio = Find<Text> ("Comms");
		SpriteRenderer ship = Find<SpriteRenderer> ("Spaceship");
		// With the constructor's frame this makes 499: the radio is still silent, and the first
		// message appears on frame 500.
		Player.Run (498);
		Assert.Equal ("", radio.text);
		Player.Run (1);
		Assert.Equal ("CAPCOM: FLIGHT 13, you have reached orbit\n", radio.text);
		Player.Run (299);
		Assert.Equal ("good", ship.sprite.name);
		Player.Run (1);
		// The ship turns bad on frame 800 and then turns by -0.05 a frame, so 10 frames give -0.5.
		Assert.Equal ("bad", ship.sprite.name);
		float angle = ship.transform.eulerAngles.z;
		Player.Run (10);
		Assert.Equal (-0.5, ship.transform.eulerAngles.z - angle, 3);
		Player.Run (1289);
		Assert.False (Find<Stats> ("Canvas").usePower);
		// Frame 2100: the last radio line and the switch to using power come in the same frame.
		Player.Run (1);
		Assert.EndsWith ("FLIGHT 13: Will do, over and out", radio.text);
		Assert.True (Find<Stats> ("Canvas").usePower);
	}

	[Fact]
	public void SystemsUsePowerAndResourcesOnlyAfterUsePower ()
	{
		Stats stats = Find<Stats> ("Canvas");
		stats.oxygen = 50;
		stats.temperature = 50;
		Player.Run (100);
		Assert.Equal (1000, stats.power);
		Assert.Equal (50, stats.oxygen);
		Assert.Equal (100, stats.fuel);

		// All on: climate 0.01, life support 0.05, comms 0.01 and control 0.001 a frame, less the generator's 0.1.
		stats.usePower = true;
		Player.Run (10);
		// 0.01 + 0.05 + 0.01 + 0.001 = 0.071 used, less 0.1 made, so power rises 0.029 a frame,
		// 0.29 over 10; oxygen rises 1, temperature 0.02 and fuel falls 0.01 a frame.
		Assert.Equal (1000.29, stats.power, 6);
		Assert.Equal (60, stats.oxygen, 6);
		Assert.Equal (50.2, stats.temperature, 6);
		Assert.Equal (99.9, stats.fuel, 6);
		stats.fuel = 0;
		Player.Run (1);
		// Empty fuel stays at 0 rather than going below it.
		Assert.Equal (0, stats.fuel);

		// Life support, climate and generator off: oxygen and temperature fall, and no fuel burns.
		Player.Load ();
		Player.Click ("lifeSupportSwitch", 0);
		Player.Click ("climateSwitch", 0);
		Player.Click ("generatorSwitch", 0);
		Player.Run (1);
		stats = Find<Stats> ("Canvas");
		stats.usePower = true;
		Player.Run (10);
		// Only comms and control draw power now: 0.011 a frame, 0.11 over 10; oxygen falls 0.1 and
		// temperature 0.002 a frame.
		Assert.Equal (999.89, stats.power, 6);
		Assert.Equal (99, stats.oxygen, 6);
		Assert.Equal (99.98, stats.temperature, 6);
		Assert.Equal (100, stats.fuel);
	}

	[Fact]
	public void GameOverShowsOnlyTheFirstReason ()
	{
		Stats stats = Find<Stats> ("Canvas");
		Player.Click ("generatorSwitch", 0);
		Player.Click ("lifeSupportSwitch", 0);
		Player.Run (1);
		stats.usePower = true;
		// Climate, comms and control use 0.021 a frame: 0.03 leaves 0.009 after one frame and goes
		// below 0 on the next, while oxygen falls 0.25, 0.15, 0.05, -0.05, running out one frame
		// after power.
		stats.power = 0.03;
		stats.oxygen = 0.25;
		Player.Run (1);
		Assert.Equal ("", Find<Text> ("Game Over").text);
		Player.Run (1);
		Assert.Equal ("Game Over\nout of\nPower", Find<Text> ("Game Over").text);
		Player.Run (1);
		Assert.True (stats.oxygen <= 0);
		Assert.Equal ("Game Over\nout of\nPower", Find<Text> ("Game Over").text);
	}

	[Fact]
	public void StatsRaiseTheLightWhenAResourceRunsLow ()
	{
		Stats stats = Find<Stats> ("Canvas");
		stats.usePower = true;
		Player.Run (1);
		Assert.False (DangerLight.ON);
		stats.fuel = 10;
		Player.Run (1);
		Assert.True (DangerLight.ON);

		Player.Load ();
		Player.Click ("lifeSupportSwitch", 0);
		Player.Click ("climateSwitch", 0);
		Player.Run (1);
		stats = Find<Stats> ("Canvas");
		stats.usePower = true;
		stats.oxygen = 15;
		// The light stays on once raised, so it is cleared before each case to see that this case
		// raises it.
		DangerLight.ON = false;
		Player.Run (1);
		Assert.True (DangerLight.ON);
		stats.oxygen = 50;
		stats.temperature = 10;
		DangerLight.ON = false;
		Player.Run (1);
		Assert.True (DangerLight.ON);
	}

	[Fact]
	public void DangerLightBlinksUntilClicked ()
	{
		DangerLight.ON = true;
		// The lamp stays lit for 89 frames, goes off on the 90th and is lit again 30 frames later.
		Player.Run (60);
		Assert.Equal ("on", Sprite ("DangerLight"));
		Player.Run (29);
		Assert.Equal ("on", Sprite ("DangerLight"));
		Player.Run (1);
		Assert.Equal ("off", Sprite ("DangerLight"));
		Player.Run (30);
		Assert.Equal ("on", Sprite ("DangerLight"));
		Player.Click ("DangerLight", 0);
		Assert.False (DangerLight.ON);
		Assert.Equal ("off", Sprite ("DangerLight"));
	}

	[Fact]
	public void PowerBarFollowsPowerAndRaisesTheLightInItsBands ()
	{
		Stats stats = Find<Stats> ("Canvas");
		Slider bar = Find<Slider> ("Power");
		stats.power = 2000;
		Player.Run (1);
		Assert.Equal (1000, bar.value);
		stats.power = 500;
		Player.Run (1);
		Assert.Equal (500, bar.value);
		Assert.False (DangerLight.ON);
		// Values just beside 100, 50 and 5 leave the light off; only those exact values raise it.
		foreach (double power in new double[] { 105, 95, 55, 45, 10 }) {
			stats.power = power;
			Player.Run (1);
			Assert.False (DangerLight.ON);
		}
		foreach (double power in new double[] { 100, 50, 5 }) {
			DangerLight.ON = false;
			stats.power = power;
			Player.Run (1);
			Assert.True (DangerLight.ON);
		}
	}

	[Fact]
	public void InfoPanelShowsLiveDataAndWrapsItsPages ()
	{
		Stats stats = Find<Stats> ("Canvas");
		stats.oxygen = 40;
		stats.temperature = 30;
		stats.fuel = 20;
		Player.Run (1);
		AssertItem (0, "O2/CO2", 40);
		AssertItem (1, "Climate", 30);
		AssertItem (2, "Fuel", 20);
		Player.Click ("Right", 0);
		// The second page shows one placeholder item, and the pages wrap both ways.
		AssertItem (0, "Placeholder", 75);
		AssertItem (1, "", 0);
		Player.Click ("Right", 0);
		AssertItem (0, "O2/CO2", 40);
		Player.Click ("Left", 0);
		AssertItem (0, "Placeholder", 75);
	}

	[Fact]
	public void DrawerSlidesClosedAndBackOpen ()
	{
		Transform drawer = GameObject.Find ("Drawer").transform;
		Player.Click ("Drawer", 0);
		Player.Run (1);
		// The click frame itself does not move the drawer; the next frame moves it by its speed of
		// 10.
		Assert.Equal (-10, drawer.position.x);
		Player.Click ("Drawer", 0);
		// A second click while it slides shut does not turn it back.
		Assert.Equal (-20, drawer.position.x);
		Player.Run (23);
		// 23 more steps of 10 would pass -200, so it stops at closeX.
		Assert.Equal (-200, drawer.position.x);
		Assert.Equal (-50, drawer.position.y);
		Player.Click ("Drawer", 0);
		Player.Run (20);
		Assert.Equal (0, drawer.position.x);
	}
}
