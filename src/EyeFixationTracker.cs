/*
 * Links the eye tracker's fixation events to a status display, an optional tone and a count of
 * broken fixations. BeginMonitoring subscribes the handlers and then starts tracking, so the
 * handlers record the state and update the display as the gaze lands on, holds and leaves the
 * target. Each ended fixation may count as a break, play a tone and raise FixationLost.
 * EndMonitoring, which OnDestroy also runs, detaches the handlers before it stops the tracker.
 */
using System;
using UnityEngine;

public class EyeFixationTracker : MonoBehaviour
{
    [Header("Fixation")]
    public TargetType type;
    public GameObject fixationTarget;
    public float durableFixationTime;
    
    [Header("References")]
    public EyeTrackerWrapper eyeTracker;
    public FixationDetectionUI fixationImageReactor;
    public TonePlayer tonePlayer;

    private FixationState fixationState;

    /// <summary>
    /// This is the number of breaks that triggers the limit event. The count is not cleared when
    /// the event fires, so with the default of 10 the tenth break and each later one raise it again
    /// until ResetFixationBreakCount.
    /// </summary>
    private int _fixationBreakLimit = 10;
    private int _fixationBreaks = 0;
    private bool _isTrackingFixationBreak = false;
    private bool _playToneOnFixationBreak;

    public event Action OnFixationBreakLimitReached;
    public event Action FixationLost;

    void Start()
    {
        
    }

    public void BeginMonitoring(float durableAfterSeconds, TargetType fixationTargetType, GameObject target, float gazeRadius = 0.01f, bool usePeripheralFixation = false, float centralDeadZone = 0f, bool trackFixationBreaks = false, bool useToneOnFixationBreak = false)
    {
        // The handlers are attached before tracking starts. If the tracker was already fixating,
        // the end event it raises on restart reaches EndFixation and can count as a break.
        eyeTracker.OnFixationStarted += SetFixationStart;
        eyeTracker.OnDurableFixationStarted += SetFixationDurable;
        eyeTracker.OnFixationEnded += EndFixation;

        _isTrackingFixationBreak = trackFixationBreaks;
        _playToneOnFixationBreak = useToneOnFixationBreak;

        eyeTracker.StartTrackingFixation(durableAfterSeconds, target, fixationTargetType, gazeRadius, usePeripheralFixation, centralDeadZone);
    }

    public void EndMonitoring()
    {
        // Detaching first means the end event raised by StopTrackingFixation is not counted and
        // plays no tone. Removing a handler that was never added does nothing, so OnDestroy can
        // run this even if monitoring never began.
        eyeTracker.OnFixationStarted -= SetFixationStart;
        eyeTracker.OnDurableFixationStarted -= SetFixationDurable;
        eyeTracker.OnFixationEnded -= EndFixation;

        eyeTracker.StopTrackingFixation();
    }

    public void SetFixationBreakLimit(int breakLimit)
    {
        _fixationBreakLimit = breakLimit;
    }

    public void SetTrackingFixationBreaks(bool trackFixationBreaks)
    {
        _isTrackingFixationBreak = trackFixationBreaks;
    }

    public void ResetFixationBreakCount()
    {
        _fixationBreaks = 0;
    }

    public void EnableToneOnFixationBreak(bool useToneOnFixationBreak)
    {
        _playToneOnFixationBreak = useToneOnFixationBreak;
    }

    private void SetFixationStart()
    {
        fixationState = FixationState.Fixated;

        if (fixationImageReactor != null)
        {
            fixationImageReactor.SetFixated();
        }
    }

    private void SetFixationDurable()
    {
        fixationState = FixationState.FixationDurable;

        if (fixationImageReactor != null)
        {
            fixationImageReactor.SetDurableFixated();
        }
    }

    private void EndFixation()
    {
        fixationState = FixationState.Unfixated;
        // Breaks are counted before FixationLost is raised, so OnFixationBreakLimitReached
        // listeners hear about a break before the loss event for that same break.
        HandleFixationBreaks();
        PlayTone();

        FixationLost?.Invoke();

        if (fixationImageReactor != null)
        {
            fixationImageReactor.EndFixation();
        }
    }

    private void HandleFixationBreaks()
    {
        if (!_isTrackingFixationBreak) return;
        
        _fixationBreaks ++;

        if (_fixationBreaks >= _fixationBreakLimit)
        {
            OnFixationBreakLimitReached?.Invoke();
        }
    }

    private void PlayTone()
    {
        // The tone depends only on this flag and plays even when breaks are not being counted.
        if (!_playToneOnFixationBreak)
            return;

        tonePlayer.StartRepeatedPlayback(3);
    }

    void OnDestroy()
    {
        EndMonitoring();
    }

    public enum TargetType
    {
        PhysicalObject,
        CanvasItem
    }

    public enum FixationState
    {
        Unfixated,
        Fixated,
        FixationDurable
    }
}
