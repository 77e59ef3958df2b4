/*
 * Skin for the EFMat skin type: Apply paints the camera background with the configured colour, and
 * ControllerViewElements fetches the ITaskViewElements component from the assigned object.
 */
using CoreSkin;
using CoreStyle;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

public class SkinEFMat : MonoBehaviour, ISkin
{
    public SkinType SkinType { get; } = SkinType.EFMat;
    public Camera _camera;
    public GameObject controllerViewElements;

    public Color backgroundColor = new Color(0.1647059f, 0.07843138f, 0.2352941f);

    public void Apply()
    {
        _camera.backgroundColor = backgroundColor;
    }

    public ITaskViewElements ControllerViewElements()
    {
        return controllerViewElements.GetComponent<ITaskViewElements>();
    }
}
