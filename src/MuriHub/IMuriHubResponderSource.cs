namespace MuriHub
{
  /// <summary>
  /// Implemented by MuriHubResponseView
  /// </summary>
  public interface IMuriHubResponderSource
  {
    bool IsAStarterExample();
  }
}
