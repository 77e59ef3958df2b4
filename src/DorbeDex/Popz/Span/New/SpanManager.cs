/*
 * Runs a memory span game as a state machine that Update advances on each unpaused frame.
 * Initialize must come first: it clears the static trial records, builds and starts the machine
 * while paused, prepares SpanPattern and enables the level, which unpauses play. Each trial goes
 * from Entry (hints) to ITI, Create Projector, then ISI alternating with Encode (and Complex, when
 * enabled) until SpanPattern runs out of stimuli, then Pre Response, Response and back to ITI, or
 * to End. All timing uses curTime, which only grows while unpaused, against one shared
 * stateEndTime that states set, extend or cut short. One projector lives per trial and one
 * response set per response phase.
 */
using System;
using System.Collections.Generic;
using BGC.DataStructures.Generic;
using BGC.StateMachine;
using BGC.Utility;
using CoreTutorial;
using DigitalRuby.LightningBolt;
using DorbeDex.Popz.Audio;
using DorbeDex.Popz.Span.Scene;
using DorbeDex.Popz.Scene;
using DorbeDex.Popz.UI;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UIElements;

namespace DorbeDex.Popz.Span.New
{
    public class SpanManager : PopzGameManager
    {
        /// <summary>
        /// Lazily finds the scene's SpanManager on first access and caches it. If none exists it
        /// returns null and searches again on the next access.
        /// </summary>
        public static SpanManager Instance
        {
            get
            {
                if(_instance == null)
                {
                    _instance = FindObjectOfType<SpanManager>();
                }
                return _instance;
            }
        }

        private static SpanManager _instance = null;

        /// <summary>
        /// These trial records are static, so they outlive any one instance. ResetStatics clears
        /// them in Initialize, and ITIStateEnter clears them before each new trial.
        /// </summary>
        private static List<NewSpanObject> responseInputLog = new List<NewSpanObject>(); // all responses given in the current trial
        private static List<NewSpanObject> responseCorrectInput = new List<NewSpanObject>(); // all responses given in the current trial that were correct
        private static List<ComplexMovementDirection> complexInput = new List<ComplexMovementDirection>(); // all complex inputs for current trial
        /// <summary>
        /// Counted up in ResponseStateExit and compared with totalNumberOfTrials in ITIStateEnter
        /// to decide whether another trial runs.
        /// </summary>
        private static int currentTrialIndex = 0;
        private static double trialStartTime = 0.0;
        /// <summary>
        /// Holds the direction the player was expected to choose, not the direction the stimulus
        /// moved. For Fast stimuli it is the opposite of the movement.
        /// </summary>
        private static List<ComplexMovementDirection> complexPattern = new List<ComplexMovementDirection>(); // saved pattern for complex movements
        private static List<ComplexType> complexTypesPattern = new List<ComplexType>(); // saved pattern of complex types for complex movements

        [SerializeField] private GeneralTutorialSceneObjectSource tutorialSceneObjectSource;
        [Header("Testing")]
        [SerializeField] private bool stateMachineVerbosity = false;

        /// <summary>
        /// Passed to SpanPattern.Initialize together with UsingDistractors.
        /// </summary>
        [SerializeField] private bool usingReversePatterns = false;
        [SerializeField] private bool usingHardCodedPositions = false;

        /// <summary>
        /// Made active only in CheatMode. During the response phase it holds copies of the current
        /// pattern, which are destroyed when the response phase ends.
        /// </summary>
        [SerializeField] private GameObject cheatSequence = null;

        /// <summary>
        /// Forwarded to levelBox.Display for the level up and level down popups.
        /// </summary>
        public bool LevelPopupUseOkButton { get; set; } = true;

        [Header("Scene Controller")]
        [SerializeField] private SpanSceneDifficultyController spanSceneDifficultyController;
        [SerializeField] private LevelBox levelBox;
        [Header("Stim Set")]
        [SerializeField] private SpanStimulusSet stimSet;

        [Header("UI")]
        [SerializeField] private GreetingBox greetingBox;

        // For distractor hint.
        [SerializeField] private HintBox hintBox;

        [Header("Important Locations")]
        [SerializeField] private StopZone stopZone;
        [SerializeField] private SpanProjector spanProjector;
        [Header("Complex")]
        [SerializeField] private LightningBoltScript lightningEffect = null;
        [Header("Response Objects")]
        [SerializeField] private ResponseSet responseObject;
        /// <summary>
        /// Set in CreateProjectorStateEnter and released in PreResponseStateEnter, so it is only
        /// valid from projector creation through the ISI, Complex and Encode states.
        /// </summary>
        private SpanProjector currentProjector;
        /// <summary>
        /// Exists from PreResponseStateEnter until ResponseStateExit sets it back to null.
        /// </summary>
        private ResponseSet currentResponseSet;

        /// <summary>
        /// Created only on a wrong complex answer. It is destroyed after maximumLightningTime in
        /// EncodeStateUpdate, or on entering ISI, Pre Response or Response, whichever comes first.
        /// </summary>
        private LightningBoltScript currentLightningEffect = null;
        private const float maximumLightningTime = .5f;
        /// <summary>
        /// Written as curTime + 0.5 when the effect starts, for example 12.3 becomes 12.8.
        /// </summary>
        private float lightningEndTime;

        /// <summary>
        /// Nothing shown resets this, so only the first wrong complex answer since the component
        /// was created pauses the game to show the complex hint again.
        /// </summary>
        private int numberOfComplexErrors = 0;

        /// <summary>
        /// Trial cap checked in ITIStateEnter; once reached, the ITI goes straight to End.
        /// </summary>
        public const int totalNumberOfTrials = 99999;



        // other state variables
        private float curTime = 0;
        /// <summary>
        /// Shared deadline in curTime seconds. ISI, Encode and Response set it, Complex adds to it,
        /// and ResolveComplexStimulus and ResponseClick set it to curTime so the current state ends
        /// on its next update.
        /// </summary>
        private float stateEndTime = 0;
        /// <summary>
        /// Set by ResolveComplexStimulus. ComplexStateUpdate checks it to decide whether a timeout
        /// still needs FailedDrag.
        /// </summary>
        private bool complexStimulusHandled = false;
        /// <summary>
        /// Lets the next ISI clear the projector's happy face after a correct complex answer.
        /// </summary>
        private bool complexAnswerCorrect = false;
        /// <summary>
        /// Set when Encode projects the complex go sign instead of a stimulus. It makes the
        /// following ISI end at once and hands projection shutdown to a coroutine.
        /// PreResponseStateEnter clears it.
        /// </summary>
        private bool skipEncode = false;

        // deciding complex types to use
        private DepletableBag<ComplexMovementDirection> complexSpanStimulusDirectionBag;
        /// <summary>
        /// Both bags are rebuilt in EntryStateEnter and drawn from in ComplexStateEnter.
        /// </summary>
        private DepletableBag<ComplexType> complexSpanStimulusTypeBag;
        /// <summary>
        /// Names given to the states built in ConstructStateMachine.
        /// </summary>
        private readonly string entryStateName = "Entry";
        private readonly string itiStateName = "ITI";
        private readonly string encodeStateName = "Encoding";
        private readonly string isiStateName = "ISI";
        private readonly string createProjectorStateName = "Create Projector";
        private readonly string complexStateName = "Complex";
        private readonly string preResponseStateName = "Pre Response";
        private readonly string responseStateName = "Response";

        private readonly string endStateName = "End";

        /// <summary>
        /// These settings are read throughout the states; UsingDistractors must be set before
        /// Initialize because it is passed to SpanPattern there.
        /// </summary>
        public bool UsingComplexTask { get; set; }
        public bool ComplexTappingMode { get; set; }
        public bool UsingDistractors { get; set; }
        public bool CheatMode { get; set; }
        /// <summary>
        /// Supplies ISITime, EncodeTime, ComplexTimeLimit and the length-dependent
        /// ResponseTimeLimit.
        /// </summary>
        public SpanTiming SpanTiming { get; set; }

        public bool UsingHardCodedPositions { get { return usingHardCodedPositions; } }

        /// <summary>
        /// Chooses how ComplexStateEnter assigns Slow or Fast to each complex stimulus.
        /// </summary>
        public ComplexSpanTypesUsed complexTypesUsed { get; set; }
        /// <summary>
        /// Chooses which directions fill the direction bag in EntryStateEnter, and is passed to
        /// each projector's complex component.
        /// </summary>
        public ComplexMovementScheme complexMovementScheme { get; set; }

        // state machine
        private StateMachine<SpanStateBool, SpanStateTrigger> spanStateMachine;
        private int startingLevel;

        private double complexStartTime;
        private double gameStartTime;


        //End game report variables section.
        private int complexHits = 0;
        private int complexTotal = 0;
        /// <summary>
        /// Percentage of complex answers that were correct, for example 3 hits out of 4 gives 75.
        /// It returns 0 when no complex answers exist, which avoids dividing by zero.
        /// </summary>
        private float complexAccuracy { get { if(complexTotal != 0) { return ((float)complexHits / (float)complexTotal) * 100f; } else { return 0f; } } }

        //  Span score system.
        private const string highestScorePlayerDataID = "SpanHighestScore";

        private int sumOfNLevels;
        private int numCorrectItemsCollected;
        /// <summary>
        /// Computed once in Initialize from the camera and player x positions and passed to every
        /// GetNextOKStimPosition call.
        /// </summary>
        private float halfWidthOfStopZone;

        /// <summary>
        /// Set by OnDifficultySelected. EntryStateUpdate does nothing until it is true.
        /// </summary>
        private bool levelLoaded = false;
        /// <summary>
        /// Each hint flag is set only when its hint is dismissed, so EntryStateUpdate shows each
        /// hint until the player closes it.
        /// </summary>
        private bool distractorHintDone = false;
        private bool complexHintDone = false;
        private LevelSoundAsset soundAsset;
        private MusicManager musicManager;

        private System.Random rand = new System.Random();

        /// <summary>
        /// Raised once on entering End.
        /// </summary>
        public event Action OutOfProjectors;
        /// <summary>
        /// Raised only in the non-complex path, when the ISI finds no stimulus left, just before
        /// Pre Response.
        /// </summary>
        public event Action StimPresentationDone;

        // Functions called by outside sources
        public void Initialize(DifficultyClass difficultyClass, int startingSequenceLength)
        {
            // A SoundAssetProvider and a MusicManager must exist in the scene; the sound asset is
            // used for every feedback sound later on.
            soundAsset = FindAnyObjectByType<SoundAssetProvider>().GetSoundAsset();
            musicManager = FindAnyObjectByType<MusicManager>();

            // Static trial records may hold data from an earlier run, so they are cleared before
            // anything else uses them.
            ResetStatics();
            curTime = 0;
            stateEndTime = 0;

            // Pausing stops Update from advancing curTime or the state machine until
            // OnDifficultySelected unpauses.
            GameModeManager.GameMode = GameMode.Span;
            GameModeManager.Pause();

            // calculate this thing here since stopZone is moving -- this has to be done after spanSceneDifficultyController moves the stopzone
            halfWidthOfStopZone = PopzCamera.instance.transform.position.x - Player.instance.transform.position.x;

            // The machine is built and started while paused; its Update calls only begin after the
            // unpause, and EntryStateUpdate additionally waits for levelLoaded.
            spanStateMachine = ConstructStateMachine();
            spanStateMachine.Start();

            // SpanPattern is static-like shared state, so it is cleared before being initialized
            // with this run's distractor and reverse settings.
            SpanPattern.ClearAll();
            SpanPattern.Initialize(UsingDistractors, usingReversePatterns);

            cheatSequence.SetActive(CheatMode);

            // Each dismissal handler sets its flag and unpauses, which lets EntryStateUpdate move
            // on to the next check.
            greetingBox.DistractorHintDismissed += OnDistractorHintDismissed;
            greetingBox.ComplexHintDismissed += OnComplexHintDismissed;

            // Here to allow preloading of bgm. Provide num levels so that music manager can setup properly.
            soundAsset.PreloadAllSpanBgm();
            // The music starts at the starting sequence length; CreateProjectorStateEnter later
            // updates it to each pattern's length.
            musicManager.SetSpanLevel(startingSequenceLength);

            // Unpause is fired within.
            OnDifficultySelected(difficultyClass);
        }

        /// <summary>
        /// Last step of Initialize: marks the level loaded, enables the chosen difficulty in the
        /// scene and unpauses so the state machine starts running.
        /// </summary>
        private void OnDifficultySelected(DifficultyClass difficultyClass)
        {
            levelLoaded = true;
            spanSceneDifficultyController.EnableLevel(difficultyClass);

            GameModeManager.Unpause();
        }

        private void OnDistractorHintDismissed()
        {
            distractorHintDone = true;
            GameModeManager.Unpause();
        }

        private void OnComplexHintDismissed()
        {
            complexHintDone = true;
            GameModeManager.Unpause();
        }

        // called once per frame
        private void Update()
        {
            // Because curTime only grows while unpaused, hint popups freeze every state deadline
            // as well.
            if (!GameModeManager.IsPaused)
            {
                curTime += Time.deltaTime;
            }

            // The null check covers frames that run before Initialize has built the machine.
            if (spanStateMachine != null && !GameModeManager.IsPaused)
            {
                spanStateMachine.Update();
            }
        }

        // Transitions for the state machine
        private void ITIState()
        {
            // Each helper fires a trigger immediately. A trigger only moves the machine if
            // ConstructStateMachine added a transition for it from the current state.
            spanStateMachine.ActivateTriggerImmediate(SpanStateTrigger.iti);
        }
        private void CreateProjectorState()
        {
            spanStateMachine.ActivateTriggerImmediate(SpanStateTrigger.createProjector);
        }
        private void ISIState()
        {
            spanStateMachine.ActivateTriggerImmediate(SpanStateTrigger.isi);
        }
        private void ComplexState()
        {
            spanStateMachine.ActivateTriggerImmediate(SpanStateTrigger.complex);
        }
        private void EncodeState()
        {
            spanStateMachine.ActivateTriggerImmediate(SpanStateTrigger.encode);
        }
        private void PreResponseState()
        {
            spanStateMachine.ActivateTriggerImmediate(SpanStateTrigger.preResponse);
        }
        private void ResponseState()
        {
            spanStateMachine.ActivateTriggerImmediate(SpanStateTrigger.response);
        }
        private void EndState()
        {
            spanStateMachine.ActivateTriggerImmediate(SpanStateTrigger.end);
        }

        /// <summary>
        /// Given to each projector's complex component as its result callback. It stops further
        /// input on the stimulus, records the expected, chosen and type values, shows feedback, and
        /// ends the complex state early.
        /// </summary>
        private void ResolveComplexStimulus(bool answeredCorrectly)
        {
            // stop any more collisions
            currentProjector.Complex.CircleCollider.enabled = false;
            currentProjector.Complex.MouseDownOnCurrentStim = false;

            // cleanup circles and such.
            ComplexMovementDirection recordedMovementDirection = currentProjector.Complex.LastSelectedDirection;
            ComplexType recordedComplexType = currentProjector.Complex.CurrentType;
            ComplexMovementDirection recordedComplexMovementDirection = currentProjector.Complex.DirectionOfStimMovement;

            // Slow stimuli expect the direction they moved in; any other type expects the
            // opposite, for example a Fast stimulus moving left expects right. An unknown
            // direction records MAX.
            ComplexMovementDirection expectedDirection;
            if (recordedComplexType == ComplexType.Slow)
            {
                expectedDirection = recordedComplexMovementDirection;
            }
            else
            {
                switch (recordedComplexMovementDirection)
                {
                    case ComplexMovementDirection.up:
                        expectedDirection = ComplexMovementDirection.down;
                        break;
                    case ComplexMovementDirection.down:
                        expectedDirection = ComplexMovementDirection.up;
                        break;
                    case ComplexMovementDirection.left:
                        expectedDirection = ComplexMovementDirection.right;
                        break;
                    case ComplexMovementDirection.right:
                        expectedDirection = ComplexMovementDirection.left;
                        break;
                    default:
                        expectedDirection = ComplexMovementDirection.MAX;
                        break;
                }
            }
            // These three lists grow by one entry per resolved complex stimulus and are cleared
            // when the next trial's ITI begins.
            complexPattern.Add(expectedDirection);
            complexTypesPattern.Add(recordedComplexType);

            complexInput.Add(recordedMovementDirection);

            currentProjector.ToggleStatic(false);
            currentProjector.ToggleStaticMask(false);

            // A correct answer counts as both a hit and part of the total, while a wrong answer
            // only adds to the total, which is what complexAccuracy divides.
            if (answeredCorrectly)
            {
                currentProjector.ShowImageOnScreen(SpanProjector.ScreenImage.Happy);
                complexAnswerCorrect = true;

                complexHits++;
                complexTotal++;
            }
            else
            {
                // Only the first error pauses to show the complex hint, passed true here and false
                // at the entry hint.
                if (++numberOfComplexErrors == 1)
                {
                    GameModeManager.Pause();
                    greetingBox.DisplayComplexHint(complexTypesUsed, ComplexTappingMode, true);
                }

                complexTotal++;
                // The lightning runs from the projector to the player and is destroyed later in
                // Encode, ISI, Pre Response or Response.
                currentLightningEffect = UnityEngine.Object.Instantiate(lightningEffect);
                currentLightningEffect.EndObject = Player.instance.gameObject;
                currentLightningEffect.StartObject = currentProjector.gameObject;
                SoundEffectsSystem.PlayUnscaled(soundAsset.complexZapSound, currentLightningEffect.transform.position,
                            soundAsset.GetRandomPitchChange(), soundAsset.GetRandomComplexZapVolume(), 0f);

                // Gives the bolt a fixed half second of unpaused time before EncodeStateUpdate
                // removes it.
                lightningEndTime = curTime + maximumLightningTime;


                currentProjector.ShowImageOnScreen(SpanProjector.ScreenImage.Sad);

                Player.instance.Damage(1);
                complexAnswerCorrect = false;
            }
            complexStimulusHandled = true;
            // Setting the deadline to now makes ComplexStateUpdate move to Encode on its next
            // update instead of waiting out the time limit.
            stateEndTime = curTime;
        }

        /// <summary>
        /// Lets a tutorial tap a response by stim number, using the "Button{n}" keys registered in
        /// PreResponseStateEnter. A missing key or a missing NewSpanObject makes it do nothing.
        /// </summary>
        public void TutorialTapButton(int stimId)
        {
            if (tutorialSceneObjectSource.TryGetWorldObjectWithKey($"Button{stimId}", out GameObject obj))
            {
                var span = obj.GetComponent<NewSpanObject>();
                if (span != null)
                {
                    ResponseClick(span);
                }
            }
        }

        /// <summary>
        /// Registered on each response object through InitializePlant. It logs the tap, lets
        /// SpanPattern judge it, points the laser at it and plays feedback.
        /// </summary>
        private void ResponseClick(NewSpanObject spanResponseStimulus)
        {
            //  Add this response to the input log.
            responseInputLog.Add(spanResponseStimulus);

            // SpanPattern decides correctness, so the order of taps against the stored pattern is
            // judged there, not here.
            bool correct = SpanPattern.Answer(spanResponseStimulus);
            Laser.SetLaserColor(Color.white);
            Laser.SetLaserTo(spanResponseStimulus.transform);
            if (correct)
            {

                spanResponseStimulus.Bubble.CorrectChoice();
                SoundEffectsSystem.Play(soundAsset.spanCorrectFeedback, spanResponseStimulus.transform.position,
                        1f, soundAsset.GetRandomSpanCorrectFeedbackVolume(), 0f);

                numCorrectItemsCollected += 1;
                // Only correct taps are kept here; ResponseStateExit compares their count with the
                // pattern length.
                responseCorrectInput.Add(spanResponseStimulus);
            }
            else
            {
                spanResponseStimulus.Bubble.IncorrectChoice();
                SoundEffectsSystem.Play(soundAsset.spanFailFeedback, spanResponseStimulus.transform.position,
                        1f, soundAsset.GetRandomSpanFailFeedbackVolume(), 0f);
            }

            // Once SpanPattern reports the response complete, the deadline is set to now so
            // ResponseStateUpdate returns to ITI without waiting for the time limit.
            if (SpanPattern.ResponseIsDone)
            {
                stateEndTime = curTime;
            }
        }

        // Span administration functions

        // Individual state functions
        // entry state - setting things up and checking for hint displays

        private void EntryStateEnter()
        {
            // Fills two bags for complex stimuli, both set to refill automatically so PopNext can
            // be called on every complex stimulus.
            gameStartTime = Epoch.Time;
            complexSpanStimulusDirectionBag = new DepletableBag<ComplexMovementDirection>(null);
            complexSpanStimulusDirectionBag.AutoRefill = true;

            // LeftAndRight adds two directions. All adds every value from up to just before MAX,
            // so four. An unknown scheme logs a message and uses all four.
            switch (complexMovementScheme)
            {
                case ComplexMovementScheme.LeftAndRight:
                    complexSpanStimulusDirectionBag.Add(ComplexMovementDirection.left);
                    complexSpanStimulusDirectionBag.Add(ComplexMovementDirection.right);
                    complexSpanStimulusDirectionBag.Reset();
                    break;
                case ComplexMovementScheme.All:
                    for (ComplexMovementDirection direction = ComplexMovementDirection.up; direction < ComplexMovementDirection.MAX; direction++)
                    {
                        complexSpanStimulusDirectionBag.Add(direction);
                    }
                    complexSpanStimulusDirectionBag.Reset();
                    break;
                default:
                    Debug.Log($"Unrecognized ComplexMovementScheme: {complexMovementScheme}");
                    // default to all directions
                    for (ComplexMovementDirection direction = ComplexMovementDirection.up; direction < ComplexMovementDirection.MAX; direction++)
                    {
                        complexSpanStimulusDirectionBag.Add(direction);
                    }
                    complexSpanStimulusDirectionBag.Reset();
                    break;
            }

            complexSpanStimulusTypeBag = new DepletableBag<ComplexType>(null);
            complexSpanStimulusTypeBag.AutoRefill = true;

            // Each type is added twice, so the bag holds Fast, Fast, Slow and Slow before being
            // reset.
            for (ComplexType type = ComplexType.Fast; type < ComplexType.MAX; type++)
            {
                complexSpanStimulusTypeBag.Add(type);
                complexSpanStimulusTypeBag.Add(type);
            }
            complexSpanStimulusTypeBag.Reset();
        }

        /// <summary>
        /// Waits for the level, then shows the complex hint, then the distractor hint, each only
        /// once until dismissed. Each pause stops the state machine, so a hint is not reshown every
        /// frame; dismissal unpauses and the next update checks again.
        /// </summary>
        private void EntryStateUpdate()
        {
            if (!levelLoaded)
                return;

            if (UsingComplexTask && !complexHintDone)
            {
                GameModeManager.Pause();
                greetingBox.DisplayComplexHint(complexTypesUsed, ComplexTappingMode, false);
                return;
            }

            // This reads SpanPattern's own flag rather than UsingDistractors.
            if (SpanPattern.DistractorsEnabled && !distractorHintDone)
            {
                GameModeManager.Pause();
                greetingBox.DisplayDistractorHint();
                return;
            }

            ITIState();
        }

        private void EntryStateExit()
        {

        }

        // ITI State
        private void ITIStateEnter()
        {
            // begin the iti state
            if (currentTrialIndex < totalNumberOfTrials && spanSceneDifficultyController.NextStimPositionAvailable)
            {
                // clear old variables
                responseInputLog.Clear();
                responseCorrectInput.Clear();

                // Clearing all per-trial records here keeps each trial's lists limited to that
                // trial.
                complexPattern.Clear();
                complexTypesPattern.Clear();
                complexInput.Clear();
                SpanPattern.ResetForNextPattern();
                return;
            }
            // Reached when the trial cap is hit or the difficulty controller has no more stimulus
            // positions.
            EndState();
        }
        private void ITIStateUpdate()
        {
            // The ITI lasts until SpanPattern has queued the next pattern.
            if (SpanPattern.NextPatternQueued)
            {
                CreateProjectorState();
            }
        }
        private void ITIStateExit()
        {
            // Stamps the trial start as the machine leaves the ITI.
            trialStartTime = Epoch.Time;
        }



        //Create Projector State
        // Changes in the actual image content don't matter until the next isi appears.
        private void CreateProjectorStateEnter()
        {
            // params for next pattern to be loaded by SpanPattern.
            SpanPattern.LoadNextPattern();

            // Level system.
            if (ProgressIndicator.CurrentLevel == 0)
            {
                // A CurrentLevel of 0 means no level has been set yet, so the first pattern length
                // is set directly without a popup.
                ProgressIndicator.numSections = 0;
                ProgressIndicator.SetLevelValue(SpanPattern.PatternLength);
            }
            else if (ProgressIndicator.CurrentLevel != SpanPattern.PatternLength)
            {
                // A change in pattern length shows a popup, for example going from length 4 to 5
                // is a LevelUp to 5 and 5 to 4 is a LevelDown.
                if (SpanPattern.PatternLength > ProgressIndicator.CurrentLevel)
                {
                    ProgressIndicator.LevelUp(SpanPattern.PatternLength);
                    levelBox.Display(LevelBox.DisplayMode.LevelUp, SpanPattern.PatternLength, true, LevelPopupUseOkButton);
                }
                else
                {
                    ProgressIndicator.LevelDown(SpanPattern.PatternLength);
                    levelBox.Display(LevelBox.DisplayMode.LevelDown, SpanPattern.PatternLength, true, LevelPopupUseOkButton);
                }
            }

            ProgressIndicator.progressAmount = SpanPattern.QueuedNextAlgorithmProgress;

            musicManager.SetSpanLevel(SpanPattern.PatternLength);

            // Passing true requests a projector position, while PreResponseStateEnter passes false
            // for the response set position.
            Vector3 patternCreationPosition = spanSceneDifficultyController.GetNextOKStimPosition(true, halfWidthOfStopZone);
            currentProjector = Instantiate(spanProjector, patternCreationPosition, Quaternion.identity);
            // The projector's complex component reports results through ResolveComplexStimulus.
            currentProjector.Complex.Initialize(ResolveComplexStimulus, ComplexTappingMode, complexMovementScheme);
        }
        private void CreateProjectorStateUpdate()
        {
            // The machine stays here until Player.pauseActions becomes true; Pre Response and
            // Response Exit set it back to false.
            if (Player.instance.pauseActions) // false at beginning
            {
                ISIState();
            }
        }
        private void CreateProjectorStateExit()
        {
            // recede out
            currentProjector.ToggleProjectionMask(true);
        }


        // ISI State
        private void ISIStateEnter()
        {
            if (complexAnswerCorrect)
            {
                currentProjector.ShowImageOnScreen(SpanProjector.ScreenImage.None);
            }
            // zero out lightning effect
            if (currentLightningEffect != null)
            {
                currentLightningEffect.EndObject = null;
                Destroy(currentLightningEffect.gameObject);
            }
            // Each ISI clears the previous complex stimulus before another may start.
            currentProjector.Complex.Clear();

            // For example, with curTime 20 and ISITime 1 the ISI ends at 21; with skipEncode it
            // ends at once.
            stateEndTime = curTime + SpanTiming.ISITime;
            // if encode is being skipped, end the isi state immediately
            if (skipEncode)
            {
                stateEndTime = curTime;
            }
        }
        private void ISIStateUpdate()
        {
            // In the complex path every stimulus is preceded by a complex stimulus, and one more
            // follows when the go sign is due. For example, with two stimuli the flow is Complex,
            // Encode, ISI, Complex, Encode, ISI, Complex, Encode with the go sign, then an
            // immediate ISI to Pre Response.
            if (curTime >= stateEndTime) // curTime is in seconds
            {
                if (UsingComplexTask) // this can be set within the game settings, or less ideally, in the inspector
                {
                    if (SpanPattern.HasNextStim())
                    {
                        ComplexState();
                    }
                    else if (!skipEncode && SpanPattern.ShouldDisplayComplexGoSign)
                    {
                        ComplexState();
                    }
                    else
                    {
                        PreResponseState();
                    }
                }
                else
                {
                    if (SpanPattern.HasNextStim())
                    {
                        EncodeState();
                    }
                    else
                    {

                        StimPresentationDone?.Invoke();
                        PreResponseState();
                    }
                }
            }
        }
        private void ISIStateExit()
        {
            // Clears the projector screen image whenever the ISI ends.
            currentProjector.ShowImageOnScreen(SpanProjector.ScreenImage.None);
        }

        //Complex state
        private void ComplexStateEnter()
        {
            // Resets the complex component and this state's flags before showing the text screen
            // and static.
            currentProjector.Complex.ResetValues();
            complexStimulusHandled = false;

            complexAnswerCorrect = false;

            currentProjector.ShowImageOnScreen(SpanProjector.ScreenImage.Text);
            currentProjector.ToggleStaticMask(true);

            currentProjector.ToggleStatic(true);

            // Alternating and SlowOnly both assign Slow here; only SlowAndFast draws the type from
            // the bag. An unknown value logs a message and sets no direction or type.
            switch (complexTypesUsed)
            {
                case ComplexSpanTypesUsed.Alternating:
                    currentProjector.Complex.SetDirectionAndComplexType(complexSpanStimulusDirectionBag.PopNext(), ComplexType.Slow);
                    break;
                case ComplexSpanTypesUsed.SlowOnly:
                    currentProjector.Complex.SetDirectionAndComplexType(complexSpanStimulusDirectionBag.PopNext(), ComplexType.Slow);
                    break;
                case ComplexSpanTypesUsed.FastOnly:
                    currentProjector.Complex.SetDirectionAndComplexType(complexSpanStimulusDirectionBag.PopNext(), ComplexType.Fast);
                    break;
                case ComplexSpanTypesUsed.SlowAndFast:
                    currentProjector.Complex.SetDirectionAndComplexType(complexSpanStimulusDirectionBag.PopNext(), complexSpanStimulusTypeBag.PopNext());
                    break;
                default:
                    Debug.Log($"Cannot use complexType: {complexTypesUsed}");
                    break;
            }

            currentProjector.Complex.CircleCollider.enabled = true;
            complexStartTime = Epoch.Time;

            // The limit is added to the ISI deadline rather than to curTime, for example an ISI
            // ending at 21.0 with a limit of 3 gives 24.0.
            stateEndTime += SpanTiming.ComplexTimeLimit;
        }

        private void ComplexStateUpdate()
        {
            // On timeout without an answer FailedDrag is called on the complex component; either
            // way the state moves on to Encode.
            if (curTime >= stateEndTime)
            {
                if (!complexStimulusHandled)
                {
                    currentProjector.Complex.FailedDrag();
                }
                EncodeState();
            }
        }


        //Encode State
        // uses the current pattern, which is the previous pattern before loading the next on in createProjector
        private void EncodeStateEnter()
        {
            // When SpanPattern asks for the go sign, the projector shows it instead of a stimulus,
            // and skipEncode marks this encode as the go-sign pass.
            if (SpanPattern.ShouldDisplayComplexGoSign)
            {
                currentProjector.ProjectGoSign();
                skipEncode = true;
                SpanPattern.ShouldDisplayComplexGoSign = false;
            }
            else
            {
                currentProjector.ProjectSpanObject(SpanPattern.GetNextStim(), SpanPattern.IsReversePattern);
            }
            // Each stimulus stays projected for EncodeTime seconds of unpaused time.
            stateEndTime = curTime + SpanTiming.EncodeTime;
        }
        private void EncodeStateUpdate()
        {
            // Unity's overloaded null check treats the destroyed bolt as null, so it is only
            // destroyed once.
            if (currentLightningEffect != null && curTime >= lightningEndTime)
            {
                currentLightningEffect.EndObject = null;
                Destroy(currentLightningEffect.gameObject);
            }

            // On the go-sign pass, the player is released and a coroutine stops the projection
            // after the remaining encode time. Setting the deadline to now moves to ISI
            // immediately.
            if (skipEncode)
            {
                Player.instance.pauseActions = false;
                float timeLeft = stateEndTime - curTime;
                StartCoroutine(WaitForStaticAndStopProjecting(currentProjector, timeLeft));
                stateEndTime = curTime;
            }

            if (curTime >= stateEndTime)
            {
                ISIState();
            }
        }
        private void EncodeStateExit()
        {
            // On the go-sign pass the coroutine stops projecting instead.
            if (!skipEncode)
            {
                currentProjector.StopProjecting();
            }
        }

        /// <summary>
        /// Waits in scaled seconds, which may differ from curTime if the game pauses, then stops
        /// and turns off that projector.
        /// </summary>
        internal static System.Collections.IEnumerator WaitForStaticAndStopProjecting(SpanProjector projector, float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            projector.StopProjecting();
            projector.TurnOffProjection();
        }

        // PreResponse State - Move bubble into place and after that enable the collisions, then move on.
        private void PreResponseStateEnter()
        {
            // Wires one response object: click callback, collider, arrangement index, row and
            // order, plus a "Button{StimNumber}" key so TutorialTapButton can find it.
            void InitializeSpanResponseObject(NewSpanObject spanResponseObject, int rowToInitializeOn, int objectNumber)
            {
                spanResponseObject.InitializePlant(ResponseClick);
                spanResponseObject.GetComponent<BoxCollider2D>().enabled = true;
                spanResponseObject.arrangementPosition = objectNumber;
                currentResponseSet.ResponseRows[rowToInitializeOn].AddSpanObject(spanResponseObject);
                currentResponseSet.StimOrder.Add(spanResponseObject);
                tutorialSceneObjectSource.SetEntry($"Button{(int)spanResponseObject.StimNumber}", spanResponseObject.gameObject);
            }

            void CreateNumberOfRows(int numberOfRows)
            {
                for (int rowCount = 0; rowCount < numberOfRows; rowCount++)
                {
                    currentResponseSet.AddRow();
                }
            }

            if (currentLightningEffect != null)
            {
                currentLightningEffect.EndObject = null;
                Destroy(currentLightningEffect.gameObject);
            }

            // turn on response input
            Player.instance.pauseActions = false;

            // On the go-sign path the coroutine turns off the projection, so only the flag is
            // reset here.
            if (skipEncode)
            {
                skipEncode = false;
            }
            else
            {
                currentProjector.TurnOffProjection();
            }
            // The projector reference is dropped; its own coroutine or TurnOffProjection handles
            // the rest.
            currentProjector = null;

            // move response bubbles into place - turn on span response stimulus	
            Vector3 responseMoveToPosition = spanSceneDifficultyController.GetNextOKStimPosition(false, halfWidthOfStopZone);

            // Copies are instantiated so the pattern's own objects are not placed or changed.
            List<NewSpanObject> currentResponseElements = new List<NewSpanObject>();
            foreach (NewSpanObject span in SpanPattern.CurrentResponseElements)
            {
                currentResponseElements.Add(Instantiate(span));
            }

            // In cheat mode the correct sequence is shown as copies under cheatSequence.
            if (CheatMode)
            {
                foreach (NewSpanObject span in SpanPattern.CurrentPattern)
                {
                    Instantiate(span, cheatSequence.transform).BringSpritesToFrontAndShow();
                }
            }

            currentResponseSet = Instantiate(responseObject, responseMoveToPosition, Quaternion.identity);

            int numberOfSpanResponseElements = currentResponseElements.Count;
            // Rows hold five objects each, for example 7 objects make two rows with indices 0 to 4
            // in row 0 and 5 to 6 in row 1. Any count above 10 builds three rows with index 10
            // onward in the third.
            if (numberOfSpanResponseElements <= 5)
            {
                int numberOfRows = 1;
                CreateNumberOfRows(numberOfRows);

                for (int index = 0; index < numberOfSpanResponseElements; index++)
                {
                    InitializeSpanResponseObject(currentResponseElements[index], 0, index);
                }
            }
            else if (numberOfSpanResponseElements <= 10)
            {
                int numberOfRows = 2;
                CreateNumberOfRows(numberOfRows);

                for (int index = 0; index < 5; index++)
                {
                    InitializeSpanResponseObject(currentResponseElements[index], 0, index);
                }
                for (int index = 5; index < numberOfSpanResponseElements; index++)
                {
                    InitializeSpanResponseObject(currentResponseElements[index], 1, index);
                }
            }
            else // 11-15
            {
                int numberOfRows = 3;
                CreateNumberOfRows(numberOfRows);

                for (int index = 0; index < 5; index++)
                {
                    InitializeSpanResponseObject(currentResponseElements[index], 0, index);
                }

                for (int index = 5; index < 10; index++)
                {
                    InitializeSpanResponseObject(currentResponseElements[index], 1, index);
                }

                for (int index = 10; index < numberOfSpanResponseElements; index++)
                {
                    InitializeSpanResponseObject(currentResponseElements[index], 2, index);
                }
            }

            // Colliders stay off until ResponseStateEnter, so taps before the response phase are
            // ignored.
            currentResponseSet.ToggleAllColliders(false);
            currentResponseSet.SetResponseSetToStartingConditions();
        }

        private void PreResponseStateUpdate()
        {
            // Like Create Projector, this waits for Player.pauseActions to become true.
            if (Player.instance.pauseActions)
            {
                ResponseState();
            }
        }

        // Response State, actually wait for player response
        private void ResponseStateEnter()
        {
            if (currentLightningEffect != null)
            {
                currentLightningEffect.EndObject = null;
                Destroy(currentLightningEffect.gameObject);
            }

            currentResponseSet.ToggleAllColliders(true);
            currentResponseSet.GrowAndSaturateColors();
            // The response time limit depends on pattern length, and ResponseClick may end the
            // state sooner.
            stateEndTime = curTime + SpanTiming.ResponseTimeLimit(SpanPattern.PatternLength);


            if (CheatMode)
            {
                // Places the cheat sequence at the horizontal center, a tenth of the way up the
                // screen.
                cheatSequence.transform.position = PopzCamera.instance.Camera.ScreenToWorldPoint(
                                                        new Vector3(Screen.width * 0.5f, Screen.height * 0.1f, 0f));
            }

        }
        private void ResponseStateUpdate()
        {
            // Reached on timeout or when ResponseClick marks the response done; either way the
            // next trial starts at ITI.
            if (curTime >= stateEndTime)
            {
                ITIState();
            }
        }
        private void ResponseStateExit()
        {
            // Force update score system to regenerate trial if failed.
            if (responseCorrectInput.Count < SpanPattern.PatternLength)
            {
                SpanPattern.NoAnswer();
            }

            currentResponseSet.ToggleAllColliders(false);
            currentResponseSet.ShrinkAndDesaturateColors();
            currentResponseSet = null;

            // turn off response input 
            Player.instance.pauseActions = false;

            // Counts every finished response phase, correct or not.
            currentTrialIndex += 1;

            if (CheatMode)
            {
                foreach (Transform trans in cheatSequence.transform)
                {
                    Destroy(trans.gameObject);
                }
            }
        }
        /// <summary>
        /// End has no outgoing transitions, so the machine stays here after notifying listeners.
        /// </summary>
        private void EndStateEnter()
        {
            OutOfProjectors?.Invoke();
        }
        private void EndStateUpdate()
        {

        }
        private void EndStateExit()
        {

        }

        // Construct state machine
        private StateMachine<SpanStateBool, SpanStateTrigger> ConstructStateMachine()
        {
            // Our states
            StateMachine<SpanStateBool, SpanStateTrigger> newStateMachine = new StateMachine<SpanStateBool, SpanStateTrigger>(stateMachineVerbosity);
            // Complex and Pre Response have no exit actions, so nothing runs when they are left.
            State entryState = new UpdatingLambdaState(entryStateName, EntryStateEnter, EntryStateExit, EntryStateUpdate);
            State itiState = new UpdatingLambdaState(itiStateName, ITIStateEnter, ITIStateExit, ITIStateUpdate);
            State createProjectorState = new UpdatingLambdaState(createProjectorStateName, CreateProjectorStateEnter, CreateProjectorStateExit, CreateProjectorStateUpdate);
            State isiState = new UpdatingLambdaState(isiStateName, ISIStateEnter, ISIStateExit, ISIStateUpdate);
            State complexState = new UpdatingLambdaState(complexStateName, ComplexStateEnter, null, ComplexStateUpdate);
            State encodeState = new UpdatingLambdaState(encodeStateName, EncodeStateEnter, EncodeStateExit, EncodeStateUpdate);
            State preResponseState = new UpdatingLambdaState(preResponseStateName, PreResponseStateEnter, null, PreResponseStateUpdate);
            State responseState = new UpdatingLambdaState(responseStateName, ResponseStateEnter, ResponseStateExit, ResponseStateUpdate);

            State endState = new UpdatingLambdaState(endStateName, EndStateEnter, EndStateExit, EndStateUpdate);

            // establish entry state
            newStateMachine.AddEntryState(entryState);

            // add all states
            newStateMachine.AddState(itiState);
            newStateMachine.AddState(createProjectorState);
            newStateMachine.AddState(isiState);
            newStateMachine.AddState(complexState);
            newStateMachine.AddState(encodeState);
            newStateMachine.AddState(preResponseState);
            newStateMachine.AddState(responseState);

            newStateMachine.AddState(endState);

            // Transitions
            // these are activated by state updates, the transition values are then reset

            // before start of trial, move to the ITI state
            newStateMachine.AddTransition(entryState, itiState, newStateMachine.CreateTriggerCondition(SpanStateTrigger.iti));

            // transition to END state
            newStateMachine.AddTransition(itiState, endState, newStateMachine.CreateTriggerCondition(SpanStateTrigger.end));

            // transition to message state to showcase the next stimulus
            newStateMachine.AddTransition(itiState, createProjectorState, newStateMachine.CreateTriggerCondition(SpanStateTrigger.createProjector));

            // transition to InterStimulusInterval
            newStateMachine.AddTransition(createProjectorState, isiState, newStateMachine.CreateTriggerCondition(SpanStateTrigger.isi));

            // transition to complex state
            newStateMachine.AddTransition(isiState, complexState, newStateMachine.CreateTriggerCondition(SpanStateTrigger.complex));

            // transition to encoding state
            newStateMachine.AddTransition(isiState, encodeState, newStateMachine.CreateTriggerCondition(SpanStateTrigger.encode));

            // transition to Response State
            newStateMachine.AddTransition(isiState, preResponseState, newStateMachine.CreateTriggerCondition(SpanStateTrigger.preResponse));

            // transition to encode state after complex
            newStateMachine.AddTransition(complexState, encodeState, newStateMachine.CreateTriggerCondition(SpanStateTrigger.encode));

            // transition from complex state to isi state
            newStateMachine.AddTransition(complexState, isiState, newStateMachine.CreateTriggerCondition(SpanStateTrigger.isi));

            // transition along a trial in the non complex states
            newStateMachine.AddTransition(encodeState, isiState, newStateMachine.CreateTriggerCondition(SpanStateTrigger.isi));

            // transition to pre response state
            newStateMachine.AddTransition(preResponseState, responseState, newStateMachine.CreateTriggerCondition(SpanStateTrigger.response));

            // transition when a response is finished
            newStateMachine.AddTransition(responseState, itiState, newStateMachine.CreateTriggerCondition(SpanStateTrigger.iti));

            return newStateMachine;

        }

        /// <summary>
        /// Clears all static per-trial records and the trial count; Initialize calls it before
        /// starting a run.
        /// </summary>
        private static void ResetStatics()
        {
            currentTrialIndex = 0;
            responseInputLog.Clear();
            responseCorrectInput.Clear();
            complexInput.Clear();
            complexPattern.Clear();
            complexTypesPattern.Clear();
        }


        public override bool HandleTouchInput(Touch touch)
        {
            return false;
        }

        public override bool HandleMouseInput()
        {
            return false;
        }

        protected override void FillFeedbackModel()
        {

        }

        #region Enumerations

        /// <summary>
        /// The loops in EntryStateEnter walk from up to MAX, so the order of these values sets
        /// which directions the All scheme uses. MAX also marks an unknown expected direction.
        /// </summary>
        public enum ComplexMovementDirection
        {
            up, // Up
            down, // Down
            left, // left
            right, // right
            MAX,
        }
        /// <summary>
        /// The type bag loop runs from Fast up to MAX.
        /// </summary>
        public enum ComplexType
        {
            Fast,
            Slow,
            MAX,
        }
        public enum ComplexMovementScheme
        {
            LeftAndRight,
            All,
            MAX // this is always the max. use this for conditions
        }

        /// <summary>
        /// Read in ComplexStateEnter; only SlowAndFast draws types from the type bag.
        /// </summary>
        public enum ComplexSpanTypesUsed
        {
            SlowAndFast,
            Alternating,
            SlowOnly,
            FastOnly,
            MAX
        }

        public enum SideOfScreen
        {
            left,
            top,
            right,
            MAX,
        }

        #endregion
        #region Unused

        public override void QuitGame()
        {
        }

        public override void NotifyPlayerEnteredEndLevel()
        {
        }

        public override void NotifyPlayerDied()
        {
        }

        #endregion
    }
}
