/// <summary>
/// Named task events: setup, intro and outro, listener registration, trial stimulus and feedback
/// steps, next task, game end, tutorial action and pause.
/// </summary>
public enum TaskEvent
{
    SetupScene,
    SetupTask,
    UpdateInfoCustom,
    DoIntro,
    SetupQuitCallback,
    AddListener,
    AddListenerAbort,
    AddListenerCustom,
    AddListenerCustom2,
    SetupTrialStimulus,
    SetupTrialResponse,
    PlayTrialStimulus,
    ShowTrialFeedback,
    NextTask,
    DoOutro,
    EndGame,
    DoTutorialAction,
    Pause
}
