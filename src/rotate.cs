/*
 * Draws a 400 by 200 box showing the needle texture, centred on screen.
 */
using UnityEngine;

public class rotate : MonoBehaviour {
	
	public GUIStyle BigTextStyle;
	public Texture needle;
	
	void OnGUI() {
		GUI.BeginGroup (new Rect(Screen.width/2 - 200,Screen.height/2 -100,400,200));
		GUI.Box (new Rect(0,0,400,200), needle);
		GUI.EndGroup();
		
	}
}
