// Stand-in for the plug-ins that the scripts name: EasyTouch (ETCInput, ETCButton), Vectrosity
// (VectorLine) and PigeonCoopToolkit (Trail). The joystick axes and button presses come from the host.
using UnityEngine;
using UnityEngine.Events;

public static class ETCInput
{
    public static float GetAxis(string axisName) { return Input.GetAxis(axisName); }
}

public class ETCButton : MonoBehaviour
{
    public class OnDownHandler : UnityEvent { }
    public class OnPressedHandler : UnityEvent { }
    public class OnUPHandler : UnityEvent { }

    public bool activated = true;
    public OnDownHandler onDown = new OnDownHandler();
    public OnPressedHandler onPressed = new OnPressedHandler();
    public OnUPHandler onUp = new OnUPHandler();
}

namespace Vectrosity
{
    public class VectorLine
    {
        public static void Destroy(ref VectorLine line) { line = null; }
    }
}

namespace PigeonCoopToolkit.Effects.Trails
{
    public class Trail : MonoBehaviour
    {
    }
}
