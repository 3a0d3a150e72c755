// Stand-ins for the follow cameras (Unity Standard Assets' SmoothFollow, the vehicle kit's
// VehicleCamera) and the vehicle kit's VehicleControl: the camera sits behind and above its target.
using System;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {
        public Transform target;
        public float distance = 10f;
        public float height = 5f;

        void LateUpdate() => Follow.Place(transform, target, distance, height);
    }
}

public class VehicleCamera : MonoBehaviour
{
    public Transform target;
    public float distance = 6f;
    public float height = 2f;
    public float Angle = 10f;

    void LateUpdate() => Follow.Place(transform, target, distance, height);
}

public class VehicleControl : MonoBehaviour
{
    public bool activeControl = true;
}

static class Follow
{
    /// <summary>Puts the camera behind the target's heading, raised by height, and turns it to the target.</summary>
    internal static void Place(Transform camera, Transform target, float distance, float height)
    {
        if (target == null) return;
        float yaw = target.eulerAngles.y * MathF.PI / 180f;
        camera.position = target.position + new Vector3(-MathF.Sin(yaw) * distance, height, -MathF.Cos(yaw) * distance);
        camera.LookAt(target);
    }
}
