using UnityEngine;

public class mainmenu : MonoBehaviour {

	/// <summary>Set by SimpleGUI when it returns to the main menu.</summary>
	public static bool selection;
}
