using UnityEngine;
using Xunit;

// SimpleGUI and the engine keep their state in statics.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class SimpleGUITests {

	readonly AdsManager ads = AdsManager.SharedObject ();

	/// <summary>Runs the lines through the example host and returns what the last one printed.</summary>
	static string Run (params string[] lines) {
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
		return Run ("pref DualMode " + dualMode, "pref AdsFree " + adsFree, "pref SoundOn " + soundOn, "start");
	}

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
}
