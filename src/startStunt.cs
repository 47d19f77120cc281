/*
 * Declares a behaviour whose constructor and Start do nothing.
 */
using UnityEngine;

public class startStunt : MonoBehaviour {
	

	public startStunt() {
	}
	
	public void Start() {
		
		
	}
}
