/*
 * Drives the example host with the same command lines a user would type, then checks SimpleGUI's
 * effects through engine statics, the shared ads manager and the drawn-rect list that each command
 * prints. Ride resets the ad and menu state, writes the three prefs and loads a fresh ride scene,
 * so every test starts from it. Because all of this state lives in statics, the assembly attribute
 * keeps the tests from running in parallel.
 */
using UnityEngine;
using Xunit;

// SimpleGUI and the engine keep their state in statics.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class SimpleGUITests {

	/// <summary>
	/// This is a single shared instance that outlives each test, so Ride resets its banner,
	/// interstitial and counter by hand.
	/// </summary>
	readonly AdsManager ads = AdsManager.SharedObject ();

	/// <summary>Runs the lines through the example host and returns what the last one printed.</summary>
	static string Run (params string[] lines) {
		// Each line's output replaces the previous one, so only the last printout is returned;
		// with no lines the result is empty.
		var screen = "";
		foreach (var line in lines)
			screen = Host.Run (line);
		return screen;
	}

	/// <summary>Saves the prefs, clears what the ads and the menu kept, and starts the ride scene.</summary>
	string Ride (string dualMode = "False", string adsFree = "False", string soundOn = "True") {
		ads.banner = ads.heyzapInterstitial = false;
		ads.unityAdsShown = 0;
		mainmenu.selection = false;
		// The prefs are written before "start" so that the freshly loaded scene reads the new
		// values when Start is sent to it.
		return Run ("pref DualMode " + dualMode, "pref AdsFree " + adsFree, "pref SoundOn " + soundOn, "start");
	}

	/// <summary>
	/// Every Load builds a new train object, so a changed reference from Train shows that the scene
	/// was reloaded.
	/// </summary>
	static GameObject Train () { return GameObject.Find ("loopingbahn_zug1"); }

	static bool Music () { return GameObject.Find ("Main Camera").GetComponent<AudioSource> ().isPlaying; }

	[Fact]
	public void StartSetsTheMusicBySoundOnRunsTimeAndHidesTheBanner () {
		Ride ();
		Run ("key escape", "start");
		Assert.True (Music ());
		Assert.Equal (1f, AudioListener.volume);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (SimpleGUI.IsPause);
		Assert.False (ads.banner);
		Run ("pref SoundOn False", "start");
		Assert.False (Music ());
		Assert.Equal (0f, AudioListener.volume);
	}

	[Fact]
	public void EscapePausesWithOneAdAndResumes () {
		Ride ();
		// "wait 0.1" runs round(0.1 × 60) = 6 frames, and the ad count is still expected to be 1
		// after them.
		Run ("key escape", "wait 0.1");
		Assert.True (SimpleGUI.IsPause);
		Assert.True (MouseLock.pause);
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (0f, AudioListener.volume);
		Assert.Equal (1, ads.unityAdsShown);
		Assert.True (ads.banner);
		Run ("key escape");
		Assert.False (SimpleGUI.IsPause);
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (1f, AudioListener.volume);
		Assert.False (ads.banner);

		Ride (adsFree: "", soundOn: "False");
		Run ("key escape");
		Assert.Equal (0, ads.unityAdsShown);
		Assert.False (ads.banner);
		Run ("key escape");
		Assert.Equal (0f, AudioListener.volume);
	}

	[Fact]
	public void PauseButtonIsDrawnInOnePlayerModeAndPauses () {
		Assert.Contains ("  Pausebtn", Ride ());
		// On the default 1000×600 screen, the point (885, 40) is expected to fall inside the pause
		// button's rect.
		var paused = Run ("click 885 40");
		Assert.True (SimpleGUI.IsPause);
		Assert.True (ads.banner);
		Assert.Equal (1, ads.unityAdsShown);
		Assert.DoesNotContain ("Pausebtn", paused);
		Ride (adsFree: "True");
		Run ("click 885 40");
		Assert.False (ads.banner);
		Assert.Equal (0, ads.unityAdsShown);
		Assert.DoesNotContain ("Pausebtn", Ride (dualMode: "True"));
	}

	[Fact]
	public void PausePanelResumesRestartsAndGoesToTheMenu () {
		Ride (soundOn: "False");
		// At x = 645 the pointer lies just left of resume's rect, which spans 650 to 770, so
		// resume draws at 120. At x = 710 it is inside, and resume draws at 140.
		var panel = Run ("key escape", "mouse 645 330");
		Assert.Contains ("  pauseBgTex", panel);
		Assert.Contains ("  resume (650, 270, 120, 120)", panel);
		Assert.Contains ("  restart (280, 270, 120, 120)", panel);
		Assert.Contains ("  menu (470, 270, 120, 120)", panel);
		Assert.Contains ("  resume (640, 260, 140, 140)", Run ("mouse 710 330"));
		Run ("click 710 330");
		Assert.Equal (0f, AudioListener.volume);
		// SoundOn is switched on while the game is paused, so resuming is expected to turn the
		// music back on.
		Run ("key escape", "pref SoundOn True", "click 710 330");
		Assert.False (SimpleGUI.IsPause);
		Assert.True (Music ());
		Assert.Equal (1f, Time.timeScale);

		var train = Train ();
		Run ("key escape", "click 340 330");
		Assert.NotSame (train, Train ());
		Assert.Equal (1f, Time.timeScale);

		Run ("key escape");
		// The banner is cleared by hand so that the assert after the menu click shows it was shown
		// again.
		ads.banner = false;
		Run ("click 530 330");
		Assert.Equal ("mainmenu", Application.loadedLevelName);
		Assert.True (mainmenu.selection);
		Assert.True (ads.banner);
	}

	[Fact]
	public void OnePlayerGameOverFreezesAndRestartsOrGoesToTheMenu () {
		Ride ();
		var over = Run ("die");
		Assert.Contains ("  gameovertext", over);
		Assert.DoesNotContain ("Pausebtn", over);
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (0f, AudioListener.volume);
		Assert.True (ads.heyzapInterstitial);
		Assert.True (ads.banner);
		ads.heyzapInterstitial = ads.banner = false;
		Run ("wait 0.1");
		Assert.False (ads.heyzapInterstitial);

		var train = Train ();
		Run ("click 430 330");
		Assert.NotSame (train, Train ());
		Assert.False (SimpleGUI.death);

		Run ("die", "click 610 330");
		Assert.Equal ("mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void TwoPlayerGameOverReloadsAfterHalfASecond () {
		Ride (dualMode: "True");
		var over = Run ("die");
		// With dual mode on a 1000-wide screen, each player's half is 500 wide.
		Assert.Contains ("  gameovertext (0, 0, 500, 600)", over);
		Assert.Contains ("  gameovertext (500, 0, 500, 600)", over);
		Assert.Contains ("  reloading (80, 270,", over);
		Assert.Contains ("  reloading (580, 270,", over);
		var train = Train ();
		Assert.False (train.GetComponent<Animation> ().enabled);
		Assert.Equal (1f, Time.timeScale);

		// 0.4 s is 24 frames at time scale 1, which is too early for the half-second reload. The
		// extra 0.2 s takes it past that point.
		Run ("wait 0.4");
		Assert.Same (train, Train ());
		Run ("wait 0.2");
		Assert.NotSame (train, Train ());
		Assert.True (Train ().GetComponent<Animation> ().enabled);
		Assert.False (SimpleGUI.death);
	}

	[Fact]
	public void LoadStartsTheLargeSpinner () {
		Ride ();
		// "send Load" calls a method named Load on every component directly, with no frame run.
		Run ("send Load");
		Assert.Equal (AndroidActivityIndicatorStyle.Large, Handheld.activityIndicatorStyle);
		Assert.True (Handheld.activityIndicatorRunning);
	}
}
