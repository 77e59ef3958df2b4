namespace LanneVo
{
  /// <summary>
  /// Implemented by:
  /// 
  /// LanneVoTaskResponder
  /// </summary>
  public interface ILanneVoResponderSource
  {
    /// <summary>
    /// Mirrors the Flanker and Stroop-squared responder sources member for member.
    /// </summary>
    bool IsAStarterExample();
    double GetResponseTime();
    double GetResponseStartTime();
  }
}
