namespace DalbeVia
{
  /// <summary>
  /// Implemented by:
  /// 
  /// DalbeViaTaskResponder
  /// </summary>
  public interface IDalbeViaResponderSource
  {
    /// <summary>
    /// Same three members as the Simon-squared and Stroop-squared responder sources.
    /// </summary>
    bool IsAStarterExample();
    double GetResponseTime();
    double GetResponseStartTime();
  }
}
