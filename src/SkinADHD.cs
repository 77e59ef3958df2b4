/*
 * Skin for the ADHD skin type: Apply sets the camera background to the configured colour, and
 * ControllerViewElements returns the ITaskViewElements component on the assigned object, or null
 * when it has none.
 */
using CoreSkin;
using CoreStyle;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

public class SkinADHD : MonoBehaviour, ISkin
{
    public SkinType SkinType { get; } = SkinType.ADHD;
    public Camera _camera;
    public GameObject controllerViewElements;

    public Color backgroundColor = Color.white;

    public void Apply()
    {
        _camera.backgroundColor = backgroundColor;
    }

    public ITaskViewElements ControllerViewElements()
    {
        return controllerViewElements.GetComponent<ITaskViewElements>();
    }
}
