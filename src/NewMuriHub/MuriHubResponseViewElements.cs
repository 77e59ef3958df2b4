/*
 * The two answer buttons; itemA reports index 0 and itemB index 1.
 */
using NewMuri.Core;

namespace NewMuriHub
{
public class MuriHubResponseViewElements : CoreResponseViewElements
{
    public MuriHubResponseItemViewElements itemA;
    public MuriHubResponseItemViewElements itemB;
}
}
