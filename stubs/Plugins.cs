// Stand-ins for Realistic Car Controller and Simple Waypoint System: the flags and the call that src/ uses.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true;
}

public class RCC_Settings
{
    public static RCC_Settings instance = new RCC_Settings();
    public bool useSteeringWheelForSteering;
}

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public void Stop() => Engine.Ask("splineMove.Stop " + name);
    }
}
