/*
 * Drives the visual stage for one task. SetupStage picks a genre config and must run before the
 * activity, button and transition calls, which all read the stored genre and config. Trial
 * lifecycle calls fan out to the hint box, token manager, timeline and the current ButtonManager,
 * whose concrete type is chosen per task type. CreateButtonsRoutine turns button configs into
 * per-button instrument data with volume lambdas, hands them to the genre stage manager and waits
 * for its callback. ShowFeedback rebuilds timeline markers first so tokens can be placed with the
 * timeline's own position function.
 */
using ZENTANOR;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SOM.Core;
using SOM.MART;
using SOM.Utilities;
using BGC.Audio;

namespace SOM.Game
{
    public class StageManager : MonoBehaviour
    {
        [SerializeField] private GenreStageConfigSet genreStageConfigSet;
        [SerializeField] private GenreStageManager genreStageManager;

        [SerializeField] private ButtonManagerElements buttonManagerElements;

        [SerializeField] private Camera gameCamera;

        [SerializeField] private Timeline timeline;
        [SerializeField] private TokenManager tokenManager;
        [SerializeField] private CoreTutorial.GeneralTutorialSceneObjectSource tutorialSceneObjectSource;

        [SerializeField] private HintBox hintBox;

        [SerializeField] private Image groundImage;

        [SerializeField] private ProtoSequence _cameraSequence;

        /// <summary>
        /// Stored in a field so the volume lambdas built in CreateButtonsRoutine read it when they
        /// are invoked, not when they are built. Its arguments are a track index and either a
        /// button index or -1.
        /// </summary>
        private Func<int, int, float> curVolumeGetter;

        public ButtonManager ButtonManager { get; private set; }
        /// <summary>
        /// Set by SetupStage. The transition and teardown calls pass it to the genre stage manager
        /// as the stage name.
        /// </summary>
        private string curGenre;

        /// <summary>
        /// Set by SetupStage. SetupActivity and CreateButtonsRoutine dereference it, so calling
        /// them before SetupStage fails.
        /// </summary>
        private GenreStageConfig curGenreConfig;

        private void Awake()
        {
            // Starts with the hint box, tokens and timeline empty and the timeline hidden.
            ResetTaskState();
        }

        /// <summary>
        /// Shared by Awake, ResetForNewTrial and OnTrialDismiss. The timeline stays hidden until
        /// SetTimelineVisible(true) is called.
        /// </summary>
        private void ResetTaskState()
        {
            hintBox.Clear();
            tokenManager.Clear();
            timeline.Clear();
            SetTimelineVisible(false);
        }

        //method triggers when menu screen completes transition to the complete screen/not in the task scene
        public void SetupActivity(SomActivitySetupCoordinator activitySetupCoordinator)
        {
            //create a list of all instrument keys that are needed based on buttons
            List<string> allInstrumentKeysNeeded = new List<string>();

            // Keys with no instrument config are logged and skipped. Duplicate instrument keys are
            // kept, so the list can name the same instrument more than once.
            foreach (string buttonInstrumentConfigKey in activitySetupCoordinator.buttonInstrumentConfigKeys)
            {
                StageInstrumentConfig buttonInstrumentConfig = curGenreConfig.GetInstrumentConfigForTrack(buttonInstrumentConfigKey);
                if (buttonInstrumentConfig == null)
                {
                    Debug.LogError("Cannot find instrument config for button with key " + buttonInstrumentConfigKey + ".");
                    continue;
                }
                allInstrumentKeysNeeded.Add(buttonInstrumentConfig.instrumentKey);
            }

            //get instrument sources to start to load now on menu screen
            StageActivitySetupConfig stageActivitySetupConfig = new StageActivitySetupConfig
            {
                allInstrumentKeysNeeded = allInstrumentKeysNeeded
            };

            //start loading instruments now on menu screen
            genreStageManager.SetupActivity(stageActivitySetupConfig);
        }

        //method is called when menu screen completes transition to the task component scene
        public void TransitionIntoTask(Action done)
        {
            // done is passed straight through, and calling it is left to the genre stage manager.
            genreStageManager.BeginStageNamed(curGenre, done);
        }

        public void TransitionOutFromTask(Action done)
        {
            genreStageManager.EndStageNamed(curGenre, done);
        }

        //method is called when the menu screen after the task summary screen complete transition to the complete screen
        public void OnMenuTransitionToDayComplete()
        {
            Debug.Log("Menu transitioning to day complete screen");
        }

        public void ResetForNewTrial()
        {
            ResetTaskState();
        }

        /// <summary>
        /// To be called at beginning of a new trial when everything is reset
        /// </summary>
        public void OnNewTrial()
        {
        }

        /// <summary>
        /// To be called when we show instructions at the beginning of a new trial
        /// </summary>
        public void OnShowInstructions()
        {
        }

        /// <summary>
        /// To be called when a trial started. may be called multiple times without OnNewTrial in between.
        /// </summary>
        public void OnTrialStart()
        {
            // The null-conditional calls make these notifications do nothing until
            // CreateButtonManagerIfNotExist has created a manager.
            ButtonManager?.NotifyTrialStarting();
        }

        /// <summary>
        /// To be called when a trial is about to end (response window).
        /// </summary>
        public void OnTrialResponseWindowFinishing()
        {
            ButtonManager?.NotifyTrialResponseWindowEnding();
        }

        /// <summary>
        /// To be called when a trial is concluded
        /// </summary>
        public void OnTrialDismiss()
        {
            // Task state is cleared first. The manager is then told the trial ended before its
            // listeners and buttons are removed, so that notification is handled while listeners
            // are still registered.
            ResetTaskState();
            ButtonManager?.NotifyTrialEnding();
            ButtonManager?.ClearListeners();
            ButtonManager?.ClearButtons();
        }

        public void SetupStage(string genre, Func<int, int, float> volumeGetter)
        {
            // The same getter is handed to the genre stage manager and also kept here for the
            // button associations built later.
            curVolumeGetter = volumeGetter;
            curGenre = genre;
            curGenreConfig = genreStageConfigSet.GetConfig(genre);
            genreStageManager.SetupStage(curGenreConfig, genre, volumeGetter);

            groundImage.sprite = curGenreConfig.groundImage;
        }

        public void TeardownStage()
        {
            genreStageManager.TeardownStageNamed(curGenre);
        }

        public void SetInstrumentsReactive(bool reactive)
        {
            genreStageManager.SetInstrumentsReactive(reactive);
        }

        public void CreateButtonManagerIfNotExist(SomTaskType taskType)
        {
            switch (taskType)
            {
                case SomTaskType.MART:
                    // The as-cast yields null both when no manager exists and when the current one
                    // is another type. In either case the old manager, if any, is cleaned up and
                    // replaced, while a manager of the right type is reused.
                    if (ButtonManager as ButtonManagerMART == null)
                    {
                        ButtonManager?.CleanUp();
                        ButtonManager = new ButtonManagerMART(buttonManagerElements);
                    }
                    break;

                case SomTaskType.SMET:
                    if (ButtonManager as ButtonManagerSMET == null)
                    {
                        ButtonManager?.CleanUp();
                        ButtonManager = new ButtonManagerSMET(buttonManagerElements);
                    }
                    break;

                case SomTaskType.Listening:
                    if (ButtonManager as ButtonManagerListening == null)
                    {
                        ButtonManager?.CleanUp();
                        ButtonManager = new ButtonManagerListening(buttonManagerElements);
                    }
                    break;

                // Other task types leave the current manager unchanged.
                default:
                    break;
            }
        }

        /// <summary>
        /// Must run after CreateButtonManagerIfNotExist, because ButtonManager is dereferenced
        /// without a null check. As a coroutine it finishes only after the genre stage manager
        /// calls back from StepForward.
        /// </summary>
        public IEnumerator CreateButtonsRoutine(List<SomResponseButtonConfig> buttonConfigs, bool filterVolumeGetterByButton)
        {
            ButtonManager.ClearButtons();

            // buttons[i] below relies on CreateButtons returning one GameObject per config, in
            // config order.
            List<GameObject> buttons = ButtonManager.CreateButtons(buttonConfigs);

            List<InstrumentStepForwardInfo> forwardInfoList = new List<InstrumentStepForwardInfo>();
            for (int i = 0; i < buttonConfigs.Count; i++)
            {
                //the instrument the button is associated with
                StageInstrumentConfig buttonInstrumentConfig = curGenreConfig.GetInstrumentConfigForTrack(buttonConfigs[i].instrumentConfigKey);
                // A button with no instrument config is left out of forwardInfoList. Its
                // GameObject and timeline row still exist because indexing stays on i.
                if (buttonInstrumentConfig == null)
                {
                    Debug.LogError("Cannot find instrument config for button with track id " + buttonConfigs[i].instrumentConfigKey + ".");
                    continue;
                }

                //create lambdas to get volume for instruments while capturing loop integer
                int capturedButtonIndex = i;

                //find all of the associated instruments for the button
                List<InstrumentAssociationsInfo> buttonInstrumentAssociations = new List<InstrumentAssociationsInfo>();
                // Each association gets a lambda that reads curVolumeGetter at call time, passing
                // the instrument's track index and, when filtering by button, the copied button
                // index, else -1. If there is no getter it returns -80. For example, button 2 with
                // filtering asks for (trackIndex, 2). The copy of i matters because the for
                // variable is shared by every closure and would read buttonConfigs.Count after the
                // loop.
                foreach (string associatedTrackId in buttonConfigs[i].associatedTrackIds)
                {
                    StageInstrumentConfig associatedInstrumentConfig = curGenreConfig.GetInstrumentConfigForTrack(associatedTrackId);
                    // Unknown associated track ids are logged and dropped, so a button can end up
                    // with fewer associations than it lists.
                    if (associatedInstrumentConfig == null)
                    {
                        Debug.LogError("Cannot find associated instrument config for button with track id " + associatedTrackId + ".");
                        continue;
                    }

                    //calculate the volume getter function constructor
                    InstrumentAssociationsInfo info = new InstrumentAssociationsInfo
                    {
                        instrumentKey = associatedInstrumentConfig.instrumentKey,
                        trackId = associatedTrackId,
                        volumeGetter = () => curVolumeGetter?.Invoke(associatedInstrumentConfig.trackIndex, filterVolumeGetterByButton ? capturedButtonIndex : -1) ?? -80f
                    };
                    buttonInstrumentAssociations.Add(info);
                }

                InstrumentStepForwardInfo forwardInfo = new InstrumentStepForwardInfo
                {
                    instrumentKey = buttonInstrumentConfig.instrumentKey,
                    buttonGameObject = buttons[i],
                    associations = buttonInstrumentAssociations
                };
                forwardInfoList.Add(forwardInfo);
            }

            // Uses the config count rather than the number of forward infos, so skipped buttons
            // still take a timeline row.
            timeline.NumButtons = buttonConfigs.Count;

            bool stepForwardDone = false;
            // The callback sets the flag. If StepForward calls back synchronously the wait loop
            // never yields; otherwise it yields one frame at a time.
            genreStageManager.StepForward(forwardInfoList, () => stepForwardDone = true);

            while (!stepForwardDone)
            {
                yield return null;
            }
        }

        public void CreateTokens(int count, bool frtMode)
        {
            tokenManager.CreateTokens(count, frtMode);
        }

        public void SetTimelineVisible(bool visible)
        {
            // Toggles the whole timeline object, which every ResetTaskState hides.
            timeline.gameObject.SetActive(visible);
        }

        public void SetTimelineMaxTime(float maxTime)
        {
            // Assigning the property immediately refreshes the progress label, the cursor and the
            // growing span markers.
            timeline.MaxTime = maxTime;
        }

        public void SetTimelineCurrentTime(float currentTime)
        {
            timeline.CurrentTime = currentTime;
        }

        public void ShowFeedback(ISomMartFeedbackProperties feedbackProperties, SomMartMessageTemplates messageTemplates, bool isFrtMode)
        {
            // Markers are rebuilt before tokens move. Tokens receive the two-argument
            // GetTimelinePos, so each token half lands on the same row and time as its marker.
            timeline.RebuildTimelineMarkers(feedbackProperties, isFrtMode);
            tokenManager.ShowFeedback(feedbackProperties, timeline.GetTimelinePos, isFrtMode);

            // In FRT mode only markers and tokens change, and the hint box is left as it is.
            if (!isFrtMode)
                hintBox.ShowFeedback(feedbackProperties, messageTemplates);
        }
    }
}
