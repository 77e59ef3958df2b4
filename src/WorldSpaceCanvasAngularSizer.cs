/*
 * Resizes a world-space canvas so it spans a chosen visual angle at its current distance from the
 * camera, or so it fills the camera view. ApplySize measures the distance from the camera to the
 * canvas pivot, turns the angle or field of view into a width and height in metres, and then
 * either writes those values to sizeDelta or scales the transform against a reference size. Start
 * records the original size for the reference before the optional one-time apply, and Update
 * reapplies the size every frame when that is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
public class WorldSpaceCanvasAngularSizer : MonoBehaviour
{
    [Header("Screen Fill")]
    [Tooltip("When enabled, ignores visual angle and sizes the canvas to fill the full camera view at viewDistance, mimicking a Screen Space Overlay canvas.")]
    public bool fillScreen = false;

    [Tooltip("Matches the Canvas Scaler match slider. 0 = match width, 1 = match height, 0.5 = blend both.")]
    [Range(0f, 1f)]
    public float screenMatchSlider = 0.5f;

    [Header("Canvas Size Configuration")]
    public bool lockHeightWidth = false;
    
    [SerializeField]
    [Tooltip("Only used if lockHeightWidth is enabled.\n\n If useSetHeightWidth is enabled, uses the height/width specified below. Otherwise uses the original height and width.")]
    private bool useSetHeightWidth = false;
    
    [SerializeField]
    private Vector2 setWidthHeight = Vector2.zero;

    [Header("Visual Angle")]
    public bool uniformAngle = true;

    [Tooltip("Used when Uniform Angle is enabled.")]
    [Range(0.1f, 90f)]
    public float angleDeg = 5f;

    [Tooltip("Used when Uniform Angle is disabled.")]
    [SerializeField]
    [Range(0.1f, 90f)]
    private float visualAngleHorizontalDegrees = 5.0f;

    [SerializeField]
    [Range(0.1f, 90f)]
    private float visualAngleVerticalDegrees = 5.0f;

    [Header("Eye Origin (Varjo)")]
    [Tooltip("Which eye to use as the ray origin for distance measurement.")]
    public EyeOriginMode eyeOriginMode = EyeOriginMode.Average;

    public enum EyeOriginMode { Average, Left, Right }

    [Header("References")]
    [Tooltip("The XR head camera. Leave empty to use Camera.main.")]
    public Camera xrCamera;

    [Header("Update Settings")]
    public bool applyOnce = false;
    public bool applyEveryFrame = true;

    private RectTransform rt;
    private Vector2 originalHeightWidth  = Vector2.zero;

    private void Awake()
    {
        rt = GetComponent<RectTransform>();
    }

    private void Start()
    {
        if (lockHeightWidth && !useSetHeightWidth)
            originalHeightWidth = rt.sizeDelta;

        if (applyOnce) ApplySize();
    }

    private void Update()
    {
        if (applyEveryFrame) ApplySize();
    }

    private void ApplySize()
    {
        float distance = GetDistance();
        // GetCameraDistance returns -1 when there is no camera, and that skips the resize. A
        // distance of 0 is skipped as well.
        if (distance <= 0f) return;

        float targetW, targetH;

        if (fillScreen)
        {
            Camera cam = xrCamera != null ? xrCamera : Camera.main;
            if (cam == null)
            {
                Debug.LogWarning("[VisualAngle_WorldSpaceCanvas] No camera found for screen fill.");
                return;
            }
            // Derive width and height from the camera's FOV so the canvas exactly matches
            // the visible area at the chosen distance, then apply via lockHeightWidth or resize.
            targetH = 2f * distance * Mathf.Tan(cam.fieldOfView * Mathf.Deg2Rad / 2f);
            // For example, with a 60° field of view at 2 m, targetH = 2 × 2 × tan 30° ≈ 2.309, and
            // an aspect of 16:9 gives targetW ≈ 4.105.
            targetW = targetH * cam.aspect;

            if (lockHeightWidth)
                ApplyScaleWithMatch(targetW, targetH);
            else
                ApplyCanvasWidthHeight(targetW, targetH);
            return;
        }

        if (uniformAngle)
        {
            // The uniform mode uses one angle for both axes, so the canvas becomes square in
            // metres.
            targetW = targetH = AngleToSize(angleDeg, distance);
        }
        else
        {
            targetW = AngleToSize(visualAngleHorizontalDegrees, distance);
            targetH = AngleToSize(visualAngleVerticalDegrees, distance);
        }

        if (lockHeightWidth)
            ApplyScale(targetW, targetH);
        else
            ApplyCanvasWidthHeight(targetW, targetH);
    }

    private float GetDistance()
    {
        return GetCameraDistance();
    }

    private void ApplyScaleWithMatch(float targetW, float targetH)
    {
        // originalHeightWidth is filled in Start only when lockHeightWidth is on and
        // useSetHeightWidth is off.
        Vector2 referenceSize = useSetHeightWidth ? setWidthHeight : originalHeightWidth;
        float scaleW = targetW / referenceSize.x;
        float scaleH = targetH / referenceSize.y;
        // The match slider blends the two axis scales into one, so the canvas keeps its aspect.
        // For example, with scaleW = 0.004 and scaleH = 0.002, a slider value of 0.5 gives 0.003.
        float matchScale = Mathf.Lerp(scaleW, scaleH, screenMatchSlider);
        transform.localScale = new Vector3(
            matchScale / transform.parent.lossyScale.x,
            matchScale / transform.parent.lossyScale.y,
            transform.localScale.z);
    }

    private void ApplyScale(float targetW, float targetH)
    {
        Vector2 referenceSize = useSetHeightWidth ? setWidthHeight : originalHeightWidth;
        // Each axis is scaled independently, so the canvas can stretch to match targetW and
        // targetH exactly.
        transform.localScale = new Vector3(
            targetW / referenceSize.x / transform.parent.lossyScale.x,
            targetH / referenceSize.y / transform.parent.lossyScale.y,
            transform.localScale.z
        );
    }

    private void ApplyCanvasWidthHeight(float targetW, float targetH)
    {
        rt.sizeDelta = new Vector2(targetW, targetH);
    }

    private float GetCameraDistance()
    {
        Camera cam = xrCamera != null ? xrCamera : Camera.main;
        if (cam == null)
        {
            Debug.LogWarning("[VisualAngle_WorldSpaceCanvas] No camera found.");
            return -1f;
        }

        // The distance is measured to the canvas pivot, not to its nearest point.
        return Vector3.Distance(cam.transform.position, transform.position);
    }

    // Call this from other scripts to update the angle at runtime
    public void SetVisualAngleSize(float width, float height)
    {
        visualAngleHorizontalDegrees = width;
        visualAngleVerticalDegrees   = height;
    }

    // --- Utilities ---
    public static float AngleToSize(float angleDeg, float distanceMeters)
    {
        // Chord width of the angle at the given distance. For example, 5° at 1 m gives 2 × tan
        // 2.5° ≈ 0.0873 m.
        return 2f * distanceMeters * Mathf.Tan(angleDeg * Mathf.Deg2Rad / 2f);
    }

    public static float SizeToAngle(float sizeMeters, float distanceMeters)
    {
        // The inverse of AngleToSize: 0.0873 m at 1 m gives about 5°.
        return 2f * Mathf.Atan(sizeMeters / (2f * distanceMeters)) * Mathf.Rad2Deg;
    }
}
