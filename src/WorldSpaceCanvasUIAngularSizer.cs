/*
 * Sizes a UI element inside a canvas so it spans a chosen visual angle, measured from the camera
 * to the root canvas's pivot. Awake finds the root canvas. Each apply turns the angle into metres
 * and divides out the localScale of the transforms between the element and the root canvas. The
 * result is then written either to localScale, relative to the current sizeDelta, or directly to
 * sizeDelta.
 */
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
public class WorldSpaceCanvasUIAngularSizer : MonoBehaviour
{
    [Header("Rect Transform Size Configuration")]
    public bool lockHeightWidth = false;

    [Header("Visual Angle")]
    public bool uniformAngle = true;

    [Tooltip("Used when Uniform Angle is enabled.")]
    [Range(0.1f, 90f)]
    public float visualAngleDegrees = 5f;

    [Tooltip("Used when Uniform Angle is disabled.")]
    [SerializeField]
    [Range(0.1f, 90f)]
    private float visualAngleHorizontalDegrees = 5.0f;

    [SerializeField]
    [Range(0.1f, 90f)]
    private float visualAngleVerticalDegrees = 5.0f;

    [Header("Eye Origin (Varjo)")]
    public EyeOriginMode eyeOriginMode = EyeOriginMode.Average;

    public enum EyeOriginMode { Average, Left, Right }

    [Header("References")]
    [Tooltip("The XR head camera. Leave empty to use Camera.main.")]
    public Camera xrCamera;

    [Header("Update Settings")]
    public bool applyOnce = false;
    public bool applyEveryFrame = true;

    private RectTransform rt;
    private Canvas        rootCanvas;

    private void Awake()
    {
        rt = GetComponent<RectTransform>();
        // The element is walked up to the root canvas because the distance and the scale walk both
        // stop there, not at a nested canvas.
        rootCanvas = GetComponentInParent<Canvas>();
        if (rootCanvas != null)
            rootCanvas = rootCanvas.rootCanvas;
    }

    private void Start()
    {
        if (applyOnce) ApplySize();
    }

    private void Update()
    {
        if (applyEveryFrame) ApplySize();
    }

    private void ApplySize()
    {
        if (rootCanvas == null)
        {
            Debug.LogWarning("[UIAngularSizer] No root Canvas found in parent hierarchy.");
            return;
        }

        float distance = GetDistance();
        // A missing camera returns -1, which skips the resize.
        if (distance <= 0f) return;

        float targetW, targetH;

        if (uniformAngle)
        {
            targetW = targetH = AngleToSize(visualAngleDegrees, distance);
        }
        else
        {
            targetW = AngleToSize(visualAngleHorizontalDegrees, distance);
            targetH = AngleToSize(visualAngleVerticalDegrees,   distance);
        }

        if (lockHeightWidth)
        {
            // In scale mode the element's own localScale is the output, so only its ancestors are
            // divided out.
            Vector3 cumulativeScaleToParent = GetCumulativeScaleToCanvas(transform.parent);

            targetW /= cumulativeScaleToParent.x;
            targetH /= cumulativeScaleToParent.y;
            ApplyScale(targetW, targetH);
        }
        else
        {
            // In size mode sizeDelta is scaled by the element's own localScale as well, so the
            // element's scale is included. For example, if the element has a scale of 1 and a
            // parent with a scale of 2, a target of 0.1 becomes 0.05.
            Vector3 cumulativeScaleToSelf = GetCumulativeScaleToCanvas(transform);
            targetW /= cumulativeScaleToSelf.x;
            targetH /= cumulativeScaleToSelf.y;
            ApplyCanvasWidthHeight(targetW, targetH);
        }
    }
        
    private void ApplyScale(float targetW, float targetH)
    {
        Vector2 rectSize = rt.sizeDelta;
        transform.localScale = new Vector3(
            targetW / rectSize.x,
            targetH / rectSize.y,
            transform.localScale.z
        );
    }

    private void ApplyCanvasWidthHeight(float targetW, float targetH)
    {
        rt.sizeDelta = new Vector2(targetW, targetH);
    }

    // IMPORTANT: This must be done in the script because transform.localScale does NOT apply to RectTransform (ignores scale).
    //            In general, transform.localScale does not apply to fitting anything in UI.
    private Vector3 GetCumulativeScaleToCanvas(Transform startTransform)
    {
        Vector3 cumulativeScale = Vector3.one;

        // The loop multiplies every localScale from startTransform up to, but not including, the
        // root canvas. It also stops at the top of the hierarchy if the root canvas is never
        // reached.
        for (Transform t = startTransform; t != null && t != rootCanvas.transform; t = t.parent)
        {
            cumulativeScale.x *= t.localScale.x;
            cumulativeScale.y *= t.localScale.y;
            cumulativeScale.z *= t.localScale.z;
        }

        return cumulativeScale;
    }

    private float GetDistance()
    {
            return GetCameraDistance();
    }

    // Call this from other scripts to update the angle at runtime
    public void SetVisualAngleSize(float uniformSize)
    {
        visualAngleDegrees = uniformSize;
    }

    // Call this from other scripts to update the angle at runtime
    public void SetVisualAngleSize(float width, float height)
    {
        visualAngleHorizontalDegrees = width;
        visualAngleVerticalDegrees   = height;
    }

    private float GetCameraDistance()
    {
        Camera cam = xrCamera != null ? xrCamera : Camera.main;
        if (cam == null)
        {
            Debug.LogWarning("[UIAngularSizer] No camera found.");
            return -1f;
        }
        // Unlike the element's own position, the root canvas pivot gives every element on the
        // canvas the same distance.
        return Vector3.Distance(cam.transform.position, rootCanvas.transform.position);
    }

    // ── Utilities ─────────────────────────────────────────────────────────

    public static float AngleToSize(float angleDeg, float distanceMeters)
    {
        return 2f * distanceMeters * Mathf.Tan(angleDeg * Mathf.Deg2Rad / 2f);
    }

    /// <summary>
    /// The inverse of AngleToSize: a size of 0.0873 m at 1 m gives about 5°.
    /// </summary>
    public static float SizeToAngle(float sizeMeters, float distanceMeters)
    {
        return 2f * Mathf.Atan(sizeMeters / (2f * distanceMeters)) * Mathf.Rad2Deg;
    }
}
