namespace NewMuriHub
{
// Summary:
// Implemented by MuriHubResponseView
public interface IMuriHubResponderSource
{
    bool IsAStarterExample();
}
}
