using System.Collections.Generic;
using System.Threading.Tasks;

/// <summary>
/// View side of the track hub. Its prompts return tasks, so the caller can await the user's answer.
/// </summary>
public interface ITrackHubView
{
    /// <summary>
    /// The list is read-only, so the view cannot add or remove cards through it.
    /// </summary>
    void RenderCards(IReadOnlyList<TrackCardData> cards);

    /// <summary>
    /// Resolves to the user's yes or no answer about resuming the given session.
    /// </summary>
    Task<bool> ShowResumeSessionPrompt(int sessionDisplayNumber);

    // Shows a triggered-state password entry prompt. Returns the typed password, or null if the
    // user cancels. The prompt content varies depending on how it was reached:
    //   isTimeLocked: true when the user tapped a time-locked card; false for a state-based or
    //                 study-completed prompt
    //   timeLockedMessage: the server-provided message, only meaningful when isTimeLocked is true
    //                      (empty in RT mode, where the refusal title already communicates it)
    //   isRetryAfterWrong: true when a previous password attempt in the current session was wrong
    Task<string> ShowPasswordPrompt(bool isTimeLocked, string timeLockedMessage, bool isRetryAfterWrong);

    // Shows a message when the user taps a card whose next session is time-locked. Used in live
    // mode; in RT mode this state triggers the password prompt instead.
    Task ShowTimeLockedMessage(string message);

    // Shows the terminal message once the study is complete.
    Task ShowStudyFinishedMessage();

    // Returns the text displayed on the task card for a session at the given 1-indexed position
    // within its track:
    //   topLabel  — displayed in place of the date text
    //   bottomLabel — displayed in place of the subtitle text
    // Only called when TrackHubManager.DryRun is true.
    (string topLabel, string bottomLabel) GetDryRunLabels(int sessionDisplayNumber);
}
