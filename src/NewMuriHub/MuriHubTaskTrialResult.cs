/*
 * General trial result; the task sets isCorrect and timedOut on it.
 */
using TaskPattern;

namespace NewMuriHub
{
public class MuriHubTaskTrialResult : GeneralTaskTrialResult
{
}
}
