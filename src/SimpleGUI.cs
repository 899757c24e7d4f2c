/*
 * Drives a scene's pause menu and game-over screen with Unity's immediate-mode GUI, and keeps time
 * scale, global audio volume, the MouseLock.pause flag and ad calls in step with them. Start sizes
 * the button rectangles from the screen and applies the saved sound setting. Update toggles pause
 * on Escape and sends a one-shot ad request through showhyzap. OnGUI draws whichever screen the
 * static IsPause and death flags select and handles its buttons. In dual mode, death shows a split
 * overlay and schedules reloadingscene, which reloads the current level.
 */
using UnityEngine;

public class SimpleGUI : MonoBehaviour {

	/// <summary>
	/// Static, so it outlives scene loads; Start and every button that leaves the pause screen
	/// reset it to false.
	/// </summary>
	public static bool IsPause = false;	
	public GUISkin skin;
	public Texture pauseBgTex;
	public Texture gameovertext;
	public Texture Pausebtn;
	public Texture reloading;
	Rect smallrestartRect;
	Rect bigrestartRect;
	
	Rect smallresumeRect;
	Rect bigresumeRect;
	Rect smallmenuRect;
	Rect bigmenuRect;
	
	Rect restartRect;
	Rect resumeRect;
	Rect menuRect;
	
	/// <summary>
	/// When true, OnGUI shows a game-over screen instead of the pause menu; Start and both reload
	/// paths clear it.
	/// </summary>
	public static bool death;
	public static bool playerdeath;
	
	Rect smallrestartRectforgameover;
	Rect bigrestartRectforgameover;

	Rect smallmenuRectforgameover;
	Rect bigmenuRectforgameover;
	
	Rect menuRectgameover;
	Rect restartRectgameover;
	/// <summary>
	/// Every ad call in this class goes through this one instance, fetched when the component is
	/// constructed.
	/// </summary>
	AdsManager manager = AdsManager.SharedObject ();
	public static bool menureturn;
	/// <summary>
	/// One-shot flag: Escape-pausing sets it, and Update sends the ad requests and clears it in the
	/// same call.
	/// </summary>
	public static bool showhyzap;
	/// <summary>
	/// An instance field, so it starts false again on the component created when the scene reloads,
	/// allowing one death ad per play.
	/// </summary>
	bool deathadsshown;
	// Use this for initialization
	void Start () {

		menureturn = false;

		// Time.timeScale is global and survives scene loads, so it is reset here in case the
		// previous scene ended paused.
		Time.timeScale = 1.0f;
		showhyzap = false;
		// Only the exact string "False" enables ad calls; any other stored value skips them, here
		// and throughout.
		if (PlayerPrefs.GetString("AdsFree") == "False"){
			manager.HideAdmobInterstitial ();
			manager.HideBanner ();
		}
			
		
		death = false;
		playerdeath = false;
		// Each button is a square 12% of screen width wide; its big twin is 14% wide and shifted
		// 1% left and up, so it grows evenly around the same centre. On a 1000x800 screen: small
		// (280, 360, 120, 120), big (270, 350, 140, 140).
		smallrestartRect = new Rect(Screen.width * 0.28f, Screen.height * 0.45f, Screen.width * 0.12f, Screen.width * 0.12f * 152/152);
		bigrestartRect = new Rect(Screen.width * 0.28f - Screen.width * 0.01f, Screen.height * 0.45f - Screen.width * 0.01f, Screen.width * 0.14f, Screen.width * 0.14f * 152/152);
		
		// Pause-menu buttons sit at 28%, 47% and 65% of the width, all at 45% of the height.
		smallmenuRect = new Rect(Screen.width * 0.47f, Screen.height * 0.45f, Screen.width * 0.12f, Screen.width * 0.12f * 152/152);
		bigmenuRect = new Rect(Screen.width * 0.47f - Screen.width * 0.01f, Screen.height * 0.45f - Screen.width * 0.01f, Screen.width * 0.14f, Screen.width * 0.14f * 152/152);
		
		smallresumeRect = new Rect(Screen.width * 0.65f, Screen.height * 0.45f, Screen.width * 0.12f, Screen.width * 0.12f * 152/152);
		bigresumeRect = new Rect(Screen.width * 0.65f - Screen.width * 0.01f, Screen.height * 0.45f - Screen.width * 0.01f, Screen.width * 0.14f, Screen.width * 0.14f * 152/152);
		
		
		// The game-over screen has only two buttons, placed at 37% and 55% of the width.
		smallrestartRectforgameover = new Rect(Screen.width * 0.37f, Screen.height * 0.45f, Screen.width * 0.12f, Screen.width * 0.12f * 152/152);
		bigrestartRectforgameover = new Rect(Screen.width * 0.37f - Screen.width * 0.01f, Screen.height * 0.45f - Screen.width * 0.01f, Screen.width * 0.14f, Screen.width * 0.14f * 152/152);
		
		smallmenuRectforgameover = new Rect(Screen.width * 0.55f, Screen.height * 0.45f, Screen.width * 0.12f, Screen.width * 0.12f * 152/152);
		bigmenuRectforgameover = new Rect(Screen.width * 0.55f - Screen.width * 0.01f, Screen.height * 0.45f - Screen.width * 0.01f, Screen.width * 0.14f, Screen.width * 0.14f * 152/152);
		
		
		IsPause = false;
		
		// Keeps the device screen from dimming while playing.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		
		// Sound
		if (PlayerPrefs.GetString("SoundOn") == "True")
		{
		// Only "True" or "False" has an effect; any other value leaves the AudioSource and volume
		// as they were.
		GetComponent<AudioSource>().Play();	
			AudioListener.volume = 1.0f;
		

		}
		
		// Sound
		if (PlayerPrefs.GetString("SoundOn") == "False")
		{
		GetComponent<AudioSource>().Stop();
			AudioListener.volume = 0.0f;
		}
		
		
	}
	
	void Update () {
		
		// Time.timeScale 0 freezes time-based motion, but Update still runs, so Escape can also
		// unpause.
		if (Input.GetKeyDown(KeyCode.Escape)){
			IsPause = !IsPause;
			if (IsPause)
			{
				MouseLock.pause = true;
				AudioListener.volume = 0.0f;
				Time.timeScale = 0f;
			showhyzap = true;
				
				
			}
			else if (!IsPause)
			{
				MouseLock.pause = false;
				
				
				if (PlayerPrefs.GetString("AdsFree") == "False"){
					manager.HideBanner ();	
				}
				
				
				Time.timeScale = 1f;
				// Any SoundOn value other than "False" restores full volume; this path does not
				// restart the AudioSource, unlike the resume button.
				AudioListener.volume = PlayerPrefs.GetString("SoundOn") == "False" ? 0.0f : 1.0f;
				
			}
		}
		
		if (showhyzap)
		{
			
			if (PlayerPrefs.GetString("AdsFree") == "False"){
				manager.ShowUnityADS ();
			manager.ShowBanner ();
			}
			showhyzap = false;
		}
		
	}
	
	void OnGUI ()
	{
		
		// The on-screen pause button appears only in single mode, while unpaused and alive; its
		// height keeps a 137:135 aspect.
		if (PlayerPrefs.GetString("DualMode") == "False" && IsPause == false && death == false){
			if(GUI.Button (new Rect(Screen.width * 0.85f, Screen.height * 0.01f, Screen.width * 0.07f, Screen.width * 0.07f * 135/137), Pausebtn, skin.customStyles[0]))
			{
			IsPause = true;
				MouseLock.pause = true;
				
				if (PlayerPrefs.GetString("AdsFree") == "False"){
				manager.ShowBanner ();
				manager.ShowUnityADS ();
				}
	}

		}

		// Hover enlargement: each GUI event picks the big rectangle when the pointer is inside the
		// small one, so the extra border of the big one does not itself trigger it.
		GUI.skin = skin;
		restartRect = smallrestartRect;
		if (smallrestartRect.Contains(Event.current.mousePosition))
		{
			
			restartRect = bigrestartRect;
			
		}
		
		resumeRect = smallresumeRect;
		if (smallresumeRect.Contains(Event.current.mousePosition))
		{
			
			resumeRect = bigresumeRect;
		}
		
		menuRect = smallmenuRect;
		if (smallmenuRect.Contains(Event.current.mousePosition))
		{
			
			menuRect = bigmenuRect;
		}
		
		menuRectgameover = smallmenuRectforgameover;
		if (smallmenuRectforgameover.Contains(Event.current.mousePosition))
		{
			
			menuRectgameover = bigmenuRectforgameover;
		}
		
		restartRectgameover = smallrestartRectforgameover;
		if (smallrestartRectforgameover.Contains(Event.current.mousePosition))
		{
			
			restartRectgameover = bigrestartRectforgameover;
			
		}
		
		// Pause
		
		if (IsPause == true)
		{

			
			
			// Reapplied on every GUI event while paused, so other scripts changing volume or time
			// scale are overridden until resume.
			MouseLock.pause = true;
			AudioListener.volume = 0.0f;
			Time.timeScale = 0f;
			
			// The panel is 60% of screen width with a 635:369 aspect; at 1000 px wide it is 600 by
			// about 348.7.
			GUI.DrawTexture(new Rect (Screen.width * 0.22f, Screen.height * 0.18f, Screen.width * 0.6f, Screen.width * 0.6f * 369/635), pauseBgTex);
			
			
			if (GUI.Button(resumeRect,"", skin.customStyles[3])){
			if (PlayerPrefs.GetString("AdsFree") == "False"){
				manager.HideBanner ();	
			}
			IsPause = false;
				
				MouseLock.pause = false;
				// Sound
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
			GetComponent<AudioSource>().Play();	
				AudioListener.volume = 1.0f;
			}
			
			// Sound
			if (PlayerPrefs.GetString("SoundOn") == "False")
			{
			GetComponent<AudioSource>().Stop();
				AudioListener.volume = 0.0f;
			}
			Time.timeScale = 1.0f;
			}

			
			// The static flags and time scale must be reset before reloading, because they keep
			// their values across the load.
			if (GUI.Button(restartRect,"", skin.customStyles[1])){
				
				
				// Sound
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
			GetComponent<AudioSource>().Play();	
				AudioListener.volume = 1.0f;
			}
			
			// Sound
			if (PlayerPrefs.GetString("SoundOn") == "False")
			{
			GetComponent<AudioSource>().Stop();
				AudioListener.volume = 0.0f;
			}
				
				
				if (PlayerPrefs.GetString("AdsFree") == "False"){
				
				manager.HideBanner ();
				manager.HideHeyzapInterstitial ();
			}
				
				IsPause = false;
			Time.timeScale = 1.0f;
			Application.LoadLevel(Application.loadedLevelName);
			}
// Returns to the scene at build index 0 and sets the static mainmenu.selection flag.
if (GUI.Button(menuRect,"", skin.customStyles[2])){

IsPause = false;
				Time.timeScale = 1.0f;
Application.LoadLevel(0);
mainmenu.selection = true;
if (PlayerPrefs.GetString("AdsFree") == "False"){
				
				manager.ShowBanner();
			}				


}
			
		}
		
		if (death == true){
			// Death takes priority: clearing IsPause keeps the pause menu from drawing on later
			// events.
			IsPause = false;
			
			// Shown once per game over, not on every GUI event.
			if (PlayerPrefs.GetString("AdsFree") == "False" && !deathadsshown){
				deathadsshown = true;
				manager.ShowHeyzapInterstitial();
				manager.ShowBanner();
			}
			
			
			
			// Single mode freezes the game and shows the game-over panel with restart and menu
			// buttons.
			if (PlayerPrefs.GetString("DualMode") == "False"){
			MouseLock.pause = true;
			AudioListener.volume = 0.0f;
			Time.timeScale = 0f;
			
			GUI.DrawTexture(new Rect (Screen.width * 0.22f, Screen.height * 0.18f, Screen.width * 0.6f, Screen.width * 0.6f * 369/635), gameovertext);
			
					if (GUI.Button(restartRectgameover,"", skin.customStyles[1])){
						// Immediately overridden by the SoundOn check below whenever that value is
						// "True" or "False".
						AudioListener.volume = 1.0f;
						// Sound
						if (PlayerPrefs.GetString("SoundOn") == "True")
						{
						GetComponent<AudioSource>().Play();	
							AudioListener.volume = 1.0f;
						}

						// Sound
						if (PlayerPrefs.GetString("SoundOn") == "False")
						{
						GetComponent<AudioSource>().Stop();
							AudioListener.volume = 0.0f;
						}
						
						
						if (PlayerPrefs.GetString("AdsFree") == "False"){
				
				manager.HideBanner();
				manager.HideHeyzapInterstitial ();
						}

			IsPause = false;
						
			Time.timeScale = 1.0f;
			Application.LoadLevel(Application.loadedLevelName);

			death = false;

			}
			if (GUI.Button(menuRectgameover,"", skin.customStyles[2])){
			
				IsPause = false;
				Time.timeScale = 1.0f;
			Application.LoadLevel(0);
			
			mainmenu.selection = true;
				
				if (PlayerPrefs.GetString("AdsFree") == "False"){
				
				manager.ShowBanner();
				}
			
			}
				if (showhyzap)
				{

					if (PlayerPrefs.GetString("AdsFree") == "False"){
						manager.ShowHeyzapInterstitial();
						manager.ShowBanner();
					}
					showhyzap = false;
				}
			}
				// Dual mode does not zero the time scale, so the scaled-time Invoke delay still
				// elapses; the named train object's animation is stopped meanwhile.
				if (PlayerPrefs.GetString("DualMode") == "True"){
					MouseLock.pause = true;
					AudioListener.volume = 0.0f;
					GameObject.Find("loopingbahn_zug1").GetComponent<Animation>().enabled = false;
					GUI.DrawTexture(new Rect (Screen.width * 0.0f, Screen.height * 0.0f, Screen.width * 0.5f, Screen.height * 1f), gameovertext);
					GUI.DrawTexture(new Rect (Screen.width * 0.5f, Screen.height * 0.0f, Screen.width * 0.5f, Screen.height * 1f), gameovertext);

					// Each half gets its own reloading label, 30% of screen width wide.
					GUI.DrawTexture(new Rect (Screen.width * 0.08f, Screen.height * 0.45f, Screen.width * 0.3f, Screen.height * 0.3f * 81/345), reloading);
					GUI.DrawTexture(new Rect (Screen.width * 0.58f, Screen.height * 0.45f, Screen.width * 0.3f, Screen.height * 0.3f * 81/345), reloading);

				Invoke("reloadingscene",0.5f);




			}
	}
		
	}
	
	/// <summary>
	/// Undoes the dual-mode death state by re-enabling the animation, applying the sound setting,
	/// hiding ads and clearing the static flags, then reloads the current level.
	/// </summary>
	void reloadingscene ()
	{
		GameObject.Find("loopingbahn_zug1").GetComponent<Animation>().enabled = true;
		// Sound
				if (PlayerPrefs.GetString("SoundOn") == "True")
				{
				GetComponent<AudioSource>().Play();	
					AudioListener.volume = 1.0f;
				}

				// Sound
				if (PlayerPrefs.GetString("SoundOn") == "False")
				{
				GetComponent<AudioSource>().Stop();
					AudioListener.volume = 0.0f;
				}
				
				
				if (PlayerPrefs.GetString("AdsFree") == "False"){
				
				manager.HideBanner();
				manager.HideHeyzapInterstitial ();
				}

			IsPause = false;
						
			Time.timeScale = 1.0f;
				AudioListener.volume = 0.0f;
			Application.LoadLevel(Application.loadedLevelName);

			death = false;

	}
	
	/// <summary>
	/// Selects the large Android indicator style before starting the platform activity indicator.
	/// </summary>
	void Load ()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
}
