using UnityEngine;

public class MouseLock : MonoBehaviour {

	/// <summary>Set by SimpleGUI while the game is paused or over.</summary>
	public static bool pause;
}
