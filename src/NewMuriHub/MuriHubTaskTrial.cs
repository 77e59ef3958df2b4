/*
 * Trial type with nothing added to the general trial.
 */
using TaskPattern;
using NewMuri.Core;

namespace NewMuriHub
{
public class MuriHubTaskTrial : GeneralTaskTrial
{
}
}
