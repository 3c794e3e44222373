using UnityEngine;

public class Rotation : MonoBehaviour
{
	public float rotationDegreesPerSecond = 10f;
	public float rotationDegreesAmount = 20f;
	private float totalRotation = 10f;
	private float degreesPerSecond = 20f;
	public bool rotate = true;
	// Use this for initialization
	void Start ()
	{
		Time.timeScale = 1;
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (rotate) {
			SwingOpen ();
		}
	}
	
	void SwingOpen ()
	{
		// Fixed 0.25 degrees per frame around Y, so spin speed follows frame rate.
		this.transform.Rotate (0, 0.25f, 0);
	}
}
