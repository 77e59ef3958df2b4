namespace CurvedUI.Core
{
  /// The way we interact with CurvedUI elements.
  public enum ControlMethod
  {
    /// <summary>
    /// The values are explicit and have gaps. Unity stores enum fields by number, so keep them
    /// fixed.
    /// </summary>
    MOUSE = 0,
    GAZE = 1,
    CUSTOM_RAY = 3,
    META_XR = 5,
    STEAM_VR = 8,
    UNITY_XR = 9
  }

  public enum Hand
  {
    //
    // Summary:
    //     Any hand can be a match.
    Any = 0,
    //
    // Summary:
    //     The right hand.
    Right = 1,
    //
    // Summary:
    //     The left hand.
    Left = 2
  }
}
