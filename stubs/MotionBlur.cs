// Stand-in for the standard assets' MotionBlur image effect: there is no renderer, so it is only
// a behaviour that the scripts switch on and off.
namespace UnityStandardAssets.ImageEffects
{
	public class MotionBlur : UnityEngine.MonoBehaviour
	{
	}
}
