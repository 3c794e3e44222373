// Stand-in for the car physics asset's controller: it holds the settings the scripts set, and the
// example's drive command does its driving. Torque and top speed start at the values that
// PoliceCar_2 puts back after a boost.
public class RCC_CarControllerV3 : UnityEngine.MonoBehaviour
{
	public bool NGear;
	public float engineTorque = 800;
	public float maxspeed = 40;
}
