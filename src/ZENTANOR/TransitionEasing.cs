namespace ZENTANOR
{
  /// <summary>
  /// The easing of a transition's progress over its duration.
  /// </summary>
  public static class TransitionEasing
  {
    public enum Ease
    {
      Linear
    }
  }
}
