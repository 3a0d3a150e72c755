// Stand-in for the CnControls on-screen joystick plug-in: the host sets each named axis.
using System.Collections.Generic;

namespace CnControls
{
    public static class CnInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>The named axis as the player holds it, 0 when unset.</summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;

        /// <summary>The host's side: the player moves the named joystick axis.</summary>
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        internal static void Reset() => axes.Clear();
    }
}
