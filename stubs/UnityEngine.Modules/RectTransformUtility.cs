// Stand-in for the Unity engine's RectTransformUtility. Screen points and world
// points are the same here (see Camera), so a screen point is carried along the camera's view
// onto the rectangle's plane.
using System;

namespace UnityEngine
{
    public static class RectTransformUtility
    {
        /// <summary>False when the view runs parallel to the rectangle.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Vector3 view = cam != null ? cam.transform.forward : Vector3.forward;
            float along = Vector3.Dot(view, rect.forward);
            if (Math.Abs(along) < 1e-6f)
            {
                return false;
            }
            Vector3 onScreen = screenPoint;
            localPoint = rect.InverseTransformPoint(onScreen + view * (Vector3.Dot(rect.position - onScreen, rect.forward) / along));
            return true;
        }
    }
}
