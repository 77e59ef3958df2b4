/*
 * Sub-frame exposing its own and its parent's RectTransform, its GameObject, focus notifications
 * and a visibility setter.
 */
using UnityEngine;

public interface ISubFrame
{
    RectTransform RectTransform { get; }

    RectTransform ParentRectTransform { get; }

    GameObject gameObject { get; }

    void FocusAcquired();

    void FocusLost();

    void SetVisibility(bool visible);
}
