/*
 * Sets the x and y scale of a list of transforms from one factor, either replacing their scale or
 * multiplying it, while keeping each z scale unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

public class GlobalScalerHelper : MonoBehaviour
{
    [SerializeField] private List<Transform> transformsToScale;
    [SerializeField] private float _scaleFactor = 1f;

    public void SetScaleFactor(float scaleFactor)
    {
        _scaleFactor = scaleFactor;
    }

    public void ApplyScale(bool UseCumulativeScale)
    {
        foreach (var transform in transformsToScale)
        {
            // With a factor of 1.5 and a local scale of (2,2,1), the cumulative mode gives (3,3,1)
            // and the other mode gives (1.5,1.5,1). Repeated cumulative calls compound.
            var newScale = UseCumulativeScale ? _scaleFactor * transform.localScale : Vector3.one * _scaleFactor;
            transform.localScale = new Vector3(newScale.x, newScale.y, transform.localScale.z);
        }
    }
}
