using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace EFMat
{
  /// <summary>
  /// An area of an EFMat view that takes a pointer drag: each point of the drag, in screen
  /// points, goes to Dragged (the first and the last too), and its end to Dropped. The view that
  /// listens sets both while it takes an answer and clears them after.
  /// </summary>
  public class EFMatDragArea : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
  {
    public Action<Vector2> Dragged;
    public Action<Vector2> Dropped;

    public void OnBeginDrag(PointerEventData eventData) => Dragged?.Invoke(eventData.position);

    public void OnDrag(PointerEventData eventData) => Dragged?.Invoke(eventData.position);

    public void OnEndDrag(PointerEventData eventData)
    {
      Dragged?.Invoke(eventData.position);
      Dropped?.Invoke(eventData.position);
    }
  }
}
