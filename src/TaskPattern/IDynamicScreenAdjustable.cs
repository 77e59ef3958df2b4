using UnityEngine;

namespace TaskPattern
{
    /// <summary>
    /// A part of a screen that fits itself to the screen's size, as the camera shows it.
    /// </summary>
    public interface IDynamicScreenAdjustable
    {
        void AdjustForScreenSize(float width, float height, Camera camera = null);
    }
}
