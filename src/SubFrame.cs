using UnityEngine;

/// <summary>
/// A frame of the settings menu: a panel the menu shows and hides, told when it gains and loses
/// the focus.
/// </summary>
public abstract class SubFrame : MonoBehaviour, ISubFrame
{
    public RectTransform RectTransform => GetComponent<RectTransform>();

    public RectTransform ParentRectTransform => transform.parent == null ? null : transform.parent.GetComponent<RectTransform>();

    public abstract void FocusAcquired();

    public abstract void FocusLost();

    public void SetVisibility(bool visible) => gameObject.SetActive(visible);
}
