namespace VelveTor
{
  /// <summary>
  /// Implemented by:
  /// 
  /// VelveTorTaskResponder
  /// </summary>
  public interface IVelveTorResponderSource
  {
    /// <summary>
    /// Same starter-example flag and two timings as the Flanker source.
    /// </summary>
    bool IsAStarterExample();
    double GetResponseTime();
    double GetResponseStartTime();
  }
}
