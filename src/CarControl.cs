using UnityEngine;

public class CarControl : MonoBehaviour {
	
	// Set when the intro is skipped; nothing in the game resets it.
	public static bool skip;
}
