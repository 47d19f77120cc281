using UnityEngine;

// An opponent car's AI; the fader enables it when the race starts.
public class AI_Script1 : MonoBehaviour {
}
