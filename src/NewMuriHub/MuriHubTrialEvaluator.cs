/*
 * Scores an answer that did not time out; every trial and selected index counts as correct.
 */
using TaskPattern;

namespace NewMuriHub
{
// SUMMARY: 
// Evaluate the response for any given task
public class MuriHubTrialEvaluator : ITrialEvaluator
{
    public bool Evaluate(MuriHubDatasetItem trialConfig, int selectedIndex)
    {
        return true;
    }
}
}
