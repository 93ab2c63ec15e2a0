/*
 * Runs the game scripts on the engine imitation through Program's scene builders and checks them
 * by comparing captured console output and object state. Each test gets a fresh instance, so the
 * constructor redirects output and removes saved preferences first, and Open then resets the
 * shared static host. Log reads and clears the captured text, so each assertion sees only what
 * happened since the last read.
 */
using UnityEngine;
using Xunit;
using static Program;

public class GameTests
{
	StringWriter log = new();

	public GameTests()
	{
		// Debug.Log writes to the console, so redirecting it turns sounds, ads and scene loads
		// into text the tests can compare.
		Console.SetOut(log);
		File.Delete("prefs.txt");
	}

	string Log()
	{
		var text = log.ToString();
		log.GetStringBuilder().Clear();
		return text;
	}

	[Theory]
	[InlineData("android", true)]
	[InlineData("menu", false)]
	public void MenuOpens(string platform, bool ads)
	{
		Open(platform);
		Assert.Equal(0.2f, Time.timeScale);
		// Ads are expected only on the android platform; "menu" matches neither android nor level,
		// so it opens the menu on the default platform.
		Assert.Equal(ads ? "showAd(start, MainMenu)\nloadAd(selection, Selection)\nloadAd(exit, GameExit)\n" : "", Log());
		Assert.False(Get("Restore").activeSelf);
		Assert.True(Get("Remove Ads").activeSelf);
	}

	[Fact]
	public void PlayLoadsTruckSelection()
	{
		Open();
		Host.Touch(Get("Play"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Sound: click\nLevel loaded: Truck Selection\n", Log());
	}

	[Fact]
	public void MoreAppsOpensTheLink()
	{
		Open();
		Host.Touch(Get("More Apps"));
		Assert.Equal("Sound: click\nmoreAppsLink()\nMoreAppsButton\n", Log());
	}

	[Fact]
	public void FeedbackPlaysTheClickTwice()
	{
		Open();
		Host.Touch(Get("Feedback"));
		Assert.Equal("Sound: click\nSound: click\n", Log());
	}

	[Fact]
	public void RemoveAdsIsKeptOnceBought()
	{
		Open();
		Host.Touch(Get("Remove Ads"));
		Assert.Equal("Sound: click\nRemove Ads called\n", Log());
		Get("Menu").GetComponent<MainMenuScript>().StoreSuccessfullEventListener("remove_ads");
		Assert.False(Get("Remove Ads").activeSelf);
		Assert.Contains("hideBanner(True)", Log());
		// Reopening clears cached preferences, so the hidden Remove Ads button must come from what
		// was saved to prefs.txt.
		Open("android");
		Host.Frame(0.1f, KeyCode.Escape);
		Assert.False(Get("Remove Ads").activeSelf);
		Assert.Empty(Log());
	}

	[Fact]
	public void ExitDialogHoldsTheMenuUntilAnswered()
	{
		Open();
		Host.Frame(0.1f, KeyCode.Escape);
		Assert.True(Get("Exit Dialog").activeSelf);
		Host.Touch(Get("Play"));
		// The exit ad comes from the Escape frame; touching Play while the dialog is open is
		// expected to add nothing.
		Assert.Equal("showAd(exit, GameExit)\n", Log());
		Host.Touch(Get("No"));
		Assert.False(Get("Exit Dialog").activeSelf);
		Host.Touch(Get("Play"));
		Assert.Contains("Truck Selection", Log());
		Host.Frame(0.1f, KeyCode.Escape);
		Assert.Empty(Log());
		Host.Touch(Get("Yes"));
		Assert.EndsWith("destroyAd(GameOver)\nQuit\n", Log());
	}

	[Fact]
	public void AnalyticsFollowsPauseAndQuit()
	{
		Open();
		Host.Send("OnApplicationPause", true);
		Host.Send("OnApplicationPause", false);
		Assert.Equal("closeAnalytics()\ninitAnalytics()\n", Log());
		Host.Send("OnApplicationQuit");
		Assert.EndsWith("closeAnalytics()\n", Log());
	}

	[Fact]
	public void MenuIntroStopsTheTruckAfterFiveSeconds()
	{
		Open();
		var truck = Get("Truck");
		// The menu runs at time scale 0.2, so each 0.1 second frame advances 0.02: 25 seconds give
		// 5 scaled seconds, 4 for the first leg and 1 more that moves 5 units along x, which
		// precision 0 rounds to 5.
		Wait(24);
		Assert.True(truck.GetComponent<Way_Points>().enabled);
		Wait(2);
		Assert.False(truck.GetComponent<Way_Points>().enabled);
		Assert.Equal(5, truck.transform.position.x, 0);
		Assert.Contains("Menu Camera animation plays", Log());
		Assert.DoesNotContain(truck.GetComponent<MMAnimation>().truckWheelAnimation, a => a.enabled);
	}

	[Fact]
	public void PassengersWalkForTwoSeconds()
	{
		Open("level");
		var passengers = Get("Passengers");
		Assert.False(passengers.GetComponent<Animator>().enabled);
		Wait(1.9f);
		Assert.True(passengers.GetComponent<Way_Points>().enabled && passengers.GetComponent<Animation>().enabled);
		Wait(0.2f);
		Assert.False(passengers.GetComponent<Way_Points>().enabled || passengers.GetComponent<Animation>().enabled);
	}

	[Fact]
	public void RingIsCollected()
	{
		Open("level");
		Get("Ring").SendMessage("OnTriggerEnter");
		Assert.Equal("Sound: ring\n", Log());
		Assert.False(Get("Ring Gate").activeSelf);
		Assert.Equal(1, Get("Objectives").GetComponent<TargetObjectives>().count);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void PickupShowsTheBoardingThenCounts(bool lastObjective)
	{
		Open("level");
		Get("Pickup").GetComponent<RingCollisionDetection>().lastObjective = lastObjective;
		Get("Pickup").SendMessage("OnTriggerEnter");
		// The second trigger is expected to be ignored, since the log below holds one ring sound.
		Get("Pickup").SendMessage("OnTriggerEnter");
		Assert.True(Get("Camera").GetComponent<Camera>().enabled);
		Assert.False(Get("Jeeps").activeSelf || Get("Hud").activeSelf);
		Wait(2.9f);
		Assert.Equal("Sound: ring\nCamera animation plays\nJeep animation plays\n", Log());
		Assert.True(Get("Pickup Gate").activeSelf);
		Wait(0.2f);
		Assert.False(Get("Pickup Gate").activeSelf);
		Assert.True(Get("Hud").activeSelf);
		Assert.Equal(!lastObjective, Get("Jeeps").activeSelf);
		Assert.False(Get("Level Complete").activeSelf);
		// The pickup made the count 1 of 2, so this ring completes the level.
		Get("Ring").SendMessage("OnTriggerEnter");
		Assert.True(Get("Level Complete").activeSelf);
	}

	[Fact]
	public void WheelTurnsWithItsColliderRpm()
	{
		Open("level");
		Get("Wheel").GetComponent<WheelCollider>().rpm = 30;
		Wait(1);
		// 30 rpm is half a turn per second, so ten 0.1 second frames give 180 degrees.
		Assert.Equal(180, Get("Wheel").transform.eulerAngles.x, 2);
	}
}
