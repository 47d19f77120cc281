/*
 * Scrolls the material's texture sideways at speed per second, wrapping the offset.
 */
using UnityEngine;

public class motorturn : MonoBehaviour {

	public Vector2 offset = Vector2.zero;
	public float speed = 0.5f;
		
	void Update ()
	{
		offset.x = (offset.x + speed * Time.deltaTime) % 1;
		renderer.material.mainTextureOffset = offset; 
	}
}
