/*
 * Transition timing: a duration, a delay, an ease choice and a Unity AnimationCurve.
 */
using UnityEngine;

namespace ZENTANOR
{
  public interface ITransitionParams
  {
    float duration { get; set; }
    float delay { get; set; }
    TransitionEasing.Ease ease { get; set; }
    AnimationCurve curve { get; set; }
  }
}
