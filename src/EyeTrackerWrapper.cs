/*
 * Turns a gaze ray into fixation and blink events for one target at a time. Each frame, Update
 * takes the ray from the selected platform (the mouse in debug mode), moves the gaze indicator
 * along the ray and, while tracking is on, runs CheckFixation. StartTrackingFixation stores the
 * target, its type and the radii. On-target frames raise OnFixationStarted once, then
 * OnDurableFixationStarted after the threshold, and off-target time beyond the grace period raises
 * OnFixationEnded. A blink raises OnBlinkDetected once and can pause the off-target timer when the
 * delegate asks for blinks to be ignored.
 */
using System;
using Varjo.XR;
using UnityEngine;
using UnityEngine.UI;

public class EyeTrackerWrapper : MonoBehaviour
{
    [Header("Camera")]
    public Camera xrCamera;

    [Header("Gaze Detection")]
    public float _gazeRadius = 0.01f;
    public float floatingGazeTargetDistance = 5f;
    /// <summary>
    /// This is the distance the indicator is pulled back along the ray from a surface hit, which
    /// keeps it in front of that surface.
    /// </summary>
    public float targetOffset = 0.2f;
    /// <summary>
    /// When this is set, a target only counts as fixated if the gaze is within _gazeRadius of it
    /// but not within _centralFixationDeadzone, so the gaze has to rest beside the target rather
    /// than on it.
    /// </summary>
    public bool _usingPeripheralFixation = false;
    public float _centralFixationDeadzone = 0f;

    [Header("Fixation Grace Periods (seconds)")]
    public float blinkMaxDuration = 0.4f;
    /// <summary>
    /// This is the off-target time, in seconds, that a fixation survives. At 50 frames per second
    /// (deltaTime 0.02) it takes five consecutive off-target frames to reach 0.1.
    /// </summary>
    public float offTargetGracePeriod = 0.1f;

    [Header("Gaze Indicator")]
    public GameObject gazeIndicator;

    // ── Enum ───────────────────────────────────────────────────────────────

    public enum EyeTrackingPlatform
    {
        Varjo,
        Mouse
    }

    [Header("Debug Panel")]
    public GameObject debugPanel;

    [SerializeField]
    private EyeTrackingPlatform eyeTrackingPlatform;

    [SerializeField]
    private bool _showDebugPanel = false;

    // ── Internal state ─────────────────────────────────────────────────────

    private bool _isTrackingFixation = false;
    private bool _isFixating = false;
    private bool _durableFired = false;
    /// <summary>
    /// Time since OnFixationStarted. It grows only on on-target frames after the first one.
    /// </summary>
    private float _fixationTimer = 0f;
    private float _durableThreshold = 2f;
    /// <summary>
    /// Accumulated off-target time. It resets on any on-target frame, and it is paused rather than
    /// reset on blink frames that the delegate says to ignore.
    /// </summary>
    private float _offTargetTimer = 0f;
    /// <summary>
    /// Time.time of the last on-target frame. The blink window is measured from this value.
    /// </summary>
    private float _lastValidOnTargetTime = 0f;

    private Vector3 _rayOrigin;
    private Vector3 _direction;

    private bool _lastGazeWasInvalid = false;
    /// <summary>
    /// Latch that makes one blink raise one OnBlinkDetected. HandleBlinks sets it and EndBlink
    /// clears it.
    /// </summary>
    private bool _isInBlink = false;
    private GameObject _targetFixationObject;
    private EyeFixationTracker.TargetType _targetType;
    private Canvas _targetCanvas;
    private GraphicRaycaster _targetRaycaster;

    private EyeTrackingPlatform _activePlatform = EyeTrackingPlatform.Varjo;

    private bool _isDebugMode = false;

    // ── Events ─────────────────────────────────────────────────────────────

    public IBlinkProcessingDelegate blinkProcessingDelegate;

    public event Action      OnFixationStarted;
    public event Action      OnDurableFixationStarted;
    public event Action      OnFixationEnded;
    public event Action      OnBlinkDetected;
    public event Action<Vector3> OnPositionUpdate;

    // ── Unity lifecycle ────────────────────────────────────────────────────

    void Start()
    {
        if (debugPanel != null)
            debugPanel.SetActive(_showDebugPanel);
    }

    void Update()
    {
        // Debug mode forces mouse input whatever platform is set in the inspector.
        _activePlatform = _isDebugMode ? EyeTrackingPlatform.Mouse : this.eyeTrackingPlatform;

        switch (_activePlatform)
        {
            case EyeTrackingPlatform.Varjo:
                UpdateVarjo();
                break;
            case EyeTrackingPlatform.Mouse:
                UpdateMouse();
                break;
            default:
                Debug.LogWarning($"[EyeTrackerWrapper] Unhandled platform: {_activePlatform}");
                break;
        }

        UpdateGazeIndicator();

        // The indicator follows the ray even when fixation tracking is off.
        if (_isTrackingFixation)
            CheckFixation();
    }

    void OnValidate()
    {
        if (debugPanel != null)
            debugPanel.SetActive(_showDebugPanel);
    }

    // ── Software update wrappers ───────────────────────────────────────────

    private bool _platformWarningLogged = false;

    private void UpdateVarjo()
    {
        // The warning is logged on the first Varjo frame only. This method leaves the stored ray
        // as it was.
        if (!_platformWarningLogged)
        {
            Debug.LogWarning("[EyeTrackerWrapper] Varjo not supported on this platform.");
            _platformWarningLogged = true;
        }
    }

    private void UpdateMouse()
    {
        // Builds the ray from the camera through the cursor, so gaze follows the mouse on screen.
        Ray ray  = xrCamera.ScreenPointToRay(Input.mousePosition);
        _rayOrigin = ray.origin;
        _direction  = ray.direction;
    }

    // ── Public API ─────────────────────────────────────────────────────────
    // These can be called by other components after initialising this wrapper.

    public void StartTrackingFixation(float durableAfterSeconds, GameObject targetObject, EyeFixationTracker.TargetType fixationTargetType, float fixationRadius = 0.01f, bool peripheralFixation = false, float centralFixationDeadzone = 0f)
    {
        _durableThreshold = durableAfterSeconds;
        _targetFixationObject = targetObject;
        _targetType = fixationTargetType;
        _gazeRadius = fixationRadius;
        _usingPeripheralFixation = peripheralFixation;
        _centralFixationDeadzone = centralFixationDeadzone;

        // Only canvas targets need the parent Canvas, because IsGazeOnCanvasTarget projects onto
        // its plane.
        if (_targetType == EyeFixationTracker.TargetType.CanvasItem)
        {
            _targetCanvas = targetObject.GetComponentInParent<Canvas>();
            _targetRaycaster = targetObject.GetComponentInParent<GraphicRaycaster>();
        }
        
        _isTrackingFixation = true;

        // Ending any fixation still in progress means a new target starts from a clean state.
        // Listeners receive OnFixationEnded for the old fixation first.
        TryEndFixation();
    }

    public void StopTrackingFixation()
    {
        _isTrackingFixation = false;

        TryEndFixation();
    }

    public static void RequestCalibration(VarjoEyeTracking.GazeCalibrationMode calibrationMode = VarjoEyeTracking.GazeCalibrationMode.Legacy)
    {
        VarjoEyeTracking.RequestGazeCalibration(calibrationMode, VarjoEyeTracking.HeadsetAlignmentGuidanceMode.WaitForUserInputToContinue);
    }

    // Call these from a Debug UI button or keyboard shortcut if you want to
    // manually fire fixation events without relying on gaze detection.
    public void Debug_FireFixationStarted()     => OnFixationStarted?.Invoke();
    public void Debug_FireDurableFixation()     => OnDurableFixationStarted?.Invoke();
    public void Debug_FireFixationEnded()       => OnFixationEnded?.Invoke();
    /// <summary>
    /// This goes through the blink latch, so repeated calls without an intervening non-blink frame
    /// raise only one event.
    /// </summary>
    public void Debug_FireBlinkDectected()      => HandleBlinks();

    public void SetDebugMode(bool enabled)
    {
        // The fixation ends before the input source changes, so a fixation gained with one source
        // does not carry over to the other.
        TryEndFixation();
        _isDebugMode = enabled;
    }


    // ── Gaze detection ─────────────────────────────────────────────────────

    private void UpdateGazeIndicator()
    {
        // Turns the indicator to face the ray origin, so it faces the viewer.
        gazeIndicator.transform.LookAt(_rayOrigin, Vector3.up);

        // The sphere cast uses the gaze radius and an unlimited range. With no hit, the indicator
        // floats floatingGazeTargetDistance along the ray, for example 5 units from the origin by
        // default.
        if (Physics.SphereCast(_rayOrigin, _gazeRadius, _direction, out var hit))
            gazeIndicator.transform.position = hit.point - _direction * targetOffset;
        else
            gazeIndicator.transform.position = _rayOrigin + _direction * floatingGazeTargetDistance;
    }

    private void CheckFixation()
    {
        bool onTarget = IsGazeOnTarget();

        if (onTarget)
        {
            // An on-target frame restarts the grace period and clears the blink latch before it
            // advances the fixation.
            _lastValidOnTargetTime = Time.time;
            _offTargetTimer = 0f;
            EndBlink();
            UpdateFixationState();
        }
        else
        {
            // With mouse input, IsBlinking always returns false, so off-target frames always add
            // to the timer.
            bool isBlinking = IsBlinking();

            if (isBlinking)
                HandleBlinks();
            else
                EndBlink();

            // Off-target time is skipped only when a blink is in progress and the delegate asks
            // for blinks to be ignored. Otherwise each off-target frame counts toward the grace
            // period.
            if (!isBlinking || !ShouldIgnoreBlinks())
            {
                _offTargetTimer += Time.deltaTime;
                if (_offTargetTimer >= offTargetGracePeriod)
                    TryEndFixation();
            }
        }
    }

    /// <summary>
    /// In peripheral mode the two checks form a ring around the target. With a deadzone of 0, the
    /// inner collider check becomes a thin ray and the inner canvas check requires the point to be
    /// inside the rect, so the gaze must be near the target but not on it.
    /// </summary>
    private bool IsGazeOnTarget() =>
        _usingPeripheralFixation ?
            (_targetType == EyeFixationTracker.TargetType.PhysicalObject
                ? IsGazeOnColliderTarget(_rayOrigin, _gazeRadius, _direction, _targetFixationObject) && !IsGazeOnColliderTarget(_rayOrigin, _centralFixationDeadzone, _direction, _targetFixationObject)
                : IsGazeOnCanvasTarget(_targetCanvas, _rayOrigin, _gazeRadius, _direction, _targetFixationObject) && !IsGazeOnCanvasTarget(_targetCanvas, _rayOrigin, _centralFixationDeadzone, _direction, _targetFixationObject))
            : (_targetType == EyeFixationTracker.TargetType.PhysicalObject
                ? IsGazeOnColliderTarget(_rayOrigin, _gazeRadius, _direction, _targetFixationObject)
                : IsGazeOnCanvasTarget(_targetCanvas, _rayOrigin, _gazeRadius, _direction, _targetFixationObject));


    /// <summary>
    /// SphereCast reports only the first collider it hits. An occluding object, or a collider on a
    /// child of the target, therefore makes this false.
    /// </summary>
    private bool IsGazeOnColliderTarget(Vector3 rayOrigin, float gazeRadius, Vector3 direction, GameObject targetFixationObject) =>
        Physics.SphereCast(rayOrigin, gazeRadius, direction, out var hit) && hit.collider.gameObject == targetFixationObject;

    private bool IsGazeOnCanvasTarget(Canvas targetCanvas, Vector3 rayOrigin, float gazeRadius, Vector3 direction, GameObject targetFixationObject)
    {
        // The plane passes through the canvas pivot with the canvas's forward as its normal.
        // Raycast returns false when the ray is parallel to the plane or points away from it.
        Plane canvasPlane    = new Plane(targetCanvas.transform.forward, targetCanvas.transform.position);
        Ray gazeRay          = new Ray(rayOrigin, direction);
        if (!canvasPlane.Raycast(gazeRay, out float enter)) return false;

        Vector3 worldHit     = gazeRay.GetPoint(enter);
        Vector2 canvasPoint;

        // The world hit is turned into a screen point and then into the canvas rect's local space.
        // A point that cannot be mapped counts as off target.
        if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(targetCanvas.GetComponent<RectTransform>(), xrCamera.WorldToScreenPoint(worldHit), xrCamera, out canvasPoint))
            return false;

        RectTransform targetRectTransform = targetFixationObject.GetComponent<RectTransform>();
        Rect targetRect = targetRectTransform.rect;
        
        // Make the givenPoint relative to the anchor
        Vector2 anchorPosition = new Vector2(targetRectTransform.localPosition.x, targetRectTransform.localPosition.y);
        // Subtracts the target's localPosition, which puts the point in the target's own rect
        // space, where rect is measured from its pivot.
        Vector2 targetLocalPoint = canvasPoint - anchorPosition;

        // Clamping gives the nearest point inside the rect. The distance to it is 0 for a point
        // inside the rect and grows outside it.
        Vector2 clampedPoint = new Vector2(
            Mathf.Clamp(targetLocalPoint.x, targetRect.xMin, targetRect.xMax),
            Mathf.Clamp(targetLocalPoint.y, targetRect.yMin, targetRect.yMax)
        );

        // The radius is compared in canvas local units, not world units. For example, with a rect
        // spanning -50 to 50 on x, a point at x = 53 is 3 units away, so a radius of 0.01 fails
        // and a radius of 5 passes.
        return Vector2.Distance(targetLocalPoint, clampedPoint) <= gazeRadius;
    }

    private void UpdateFixationState()
    {
        // The first on-target frame only starts the fixation and returns, so no time is counted
        // for that frame.
        if (!_isFixating)
        {
            _isFixating = true;
            _fixationTimer = 0f;
            _durableFired = false;
            OnFixationStarted?.Invoke();
            return;
        }

        _fixationTimer += Time.deltaTime;

        // _durableFired lets the durable event fire once per fixation. With a threshold of 2 and a
        // deltaTime of 0.02, it fires about 100 frames after the start.
        if (!_durableFired && _fixationTimer >= _durableThreshold)
        {
            _durableFired = true;
            OnDurableFixationStarted?.Invoke();
        }
    }

    // ── Fixation logic ─────────────────────────────────────────────────────

    private void TryEndFixation()
    {
        // The end event fires only for a fixation that actually started, so stopping or restarting
        // while idle raises nothing.
        if (_isFixating)
            EndFixation();
    }

    private void EndFixation()
    {
        // State is reset before the event is raised, so listeners that restart tracking see a
        // cleared fixation.
        ResetFixation();
        OnFixationEnded?.Invoke();
    }

    private void ResetFixation()
    {
        _isFixating = false;
        _durableFired = false;
        _fixationTimer = 0f;
        _offTargetTimer = 0f;
        _lastValidOnTargetTime = 0f;
    }

    // ── Blink logic ────────────────────────────────────────────────────────

    private bool IsBlinking()
    {
        switch (_activePlatform)
        {
            case EyeTrackingPlatform.Varjo:
                return IsBlinkingVarjo();
            case EyeTrackingPlatform.Mouse:
                return false;
            default:
                Debug.LogWarning($"[EyeTrackerWrapper] Unhandled platform: {_activePlatform}");
                return false;
        }
    }

    private bool IsBlinkingVarjo()
    {
        // A gaze counts as a blink only when it is flagged invalid within blinkMaxDuration of the
        // last on-target frame. For example, 0.5 seconds after the target was lost with the
        // default 0.4, it is not a blink.
        return _lastGazeWasInvalid
            && Time.time - _lastValidOnTargetTime <= blinkMaxDuration;
    }

    /// <summary>
    /// With no delegate assigned, blinks are never ignored.
    /// </summary>
    private bool ShouldIgnoreBlinks()
        => blinkProcessingDelegate != null && blinkProcessingDelegate.ShouldIgnoreBlinks();

    private void HandleBlinks()
    {
        // The latch clears on any frame that is not a blink, so one blink raises
        // one event.
        if (_isInBlink) return;
        _isInBlink = true;
        OnBlinkDetected?.Invoke();
    }

    private void EndBlink()
    {
        _isInBlink = false;
    }
}
