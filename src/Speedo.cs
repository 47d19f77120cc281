/*
 * Each GUI pass reads the tagged car's speed and turns the needle about Z to match.
 */
using UnityEngine;

public class Speedo : MonoBehaviour {
	
	public float topSpeed;
	public float speed;
	GameObject Car;

	public Transform needleSprite;

	void Start() {
		Car = GameObject.FindGameObjectWithTag("playerControl");
	}
	void OnGUI() {
		speed = Car.rigidbody.velocity.magnitude *2.27f;
		
			// Zero speed gives 150 degrees; speed 150 gives 0.
			needleSprite.localRotation = Quaternion.Euler(0, 0,150 - speed);

	}
}
