using UnityEngine;

public class MapHandle : MonoBehaviour
{
	public Camera MapCam;
	public float MYX;
	public float MyWidth, XX, YY;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Viewport rect is normalized 0 to 1; height stays fixed at 0.27.
		MapCam.rect = new Rect (XX, YY, MyWidth, 0.27f);

	}
}
