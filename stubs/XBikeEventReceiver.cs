// Stand-in for the exercise bike SDK's event receiver, a bridge to the device, which is not
// rebuilt here: Left and Right are true while the bike's left or right red button is held, and
// the host (example/) sets them.
using UnityEngine;

public class XBikeEventReceiver : MonoBehaviour
{
	public static bool Left {get; set;}
	public static bool Right {get; set;}
}
