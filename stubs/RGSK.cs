// Stand-in for the race kit's car controller (outside code, not rebuilt): only the stats that
// UserControllerScript sets; it drives nothing.
namespace RGSK {
	public class Car_Controller : UnityEngine.MonoBehaviour {
		public float engineTorque, brakeTorque, topSpeed, boost;
	}
}
