// Stand-ins for the bought assets that the game drives: the vehicle physics package's camera
// controller and driver input (EVP), and the cameras SmoothLookAt and BikeCamera. No physics and
// no rendering: they hold what the game's scripts set.
using UnityEngine;

namespace EVP
{
    public class VehicleCameraController : MonoBehaviour { }
    public class VehicleStandardInput : MonoBehaviour { }
}

public class SmoothLookAt : MonoBehaviour
{
    public Transform target;
}

public class BikeCamera : MonoBehaviour
{
    public Transform target;
    public Transform BikerMan;
}
