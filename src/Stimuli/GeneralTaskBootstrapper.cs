using System;
using System.IO;
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Scripting;
using LightJson;
using TaskPattern;
using UnityEngine;

namespace Stimuli
{
    /// <summary>
    /// Runs a battery stage on a TaskPattern controller: BeginTask has the subclass prepare the
    /// stage and create the controller from it, then starts it; once the controller is done, OnTaskFinished runs
    /// and the battery advances.
    /// </summary>
    public abstract class GeneralTaskBootstrapper : MonoBehaviour
    {
        /// <summary>
        /// The scene's view elements of the task, which the subclass casts to its own.
        /// </summary>
        [SerializeField]
        protected MonoBehaviour viewElements;

        /// <summary>
        /// The panel of the stage's scene, whose confirmed quit a game scene calls.
        /// </summary>
        [SerializeField]
        protected TaskModePanel modePanel;

        protected GeneralBatteryStageInfo stageInfo;
        protected GlobalRuntimeContext scriptContext;
        protected AssessmentInfo assessmentInfo;
        protected ITaskController controller;

        // The names that bootstrappers of other generations read the stage and view elements by.
        protected GeneralBatteryStageInfo dcf => stageInfo;
        protected GeneralBatteryStageInfo _stageInfo => stageInfo;
        protected GeneralBatteryStageInfo _StageInfo => stageInfo;
        protected GeneralBatteryStageInfo taskStageInfo => stageInfo;
        protected MonoBehaviour dce => viewElements;
        protected MonoBehaviour _viewElements => viewElements;
        protected MonoBehaviour _ViewElements => viewElements;

        public void BeginTask(GeneralBatteryStageInfo stageInfo, GlobalRuntimeContext scriptContext)
        {
            this.stageInfo = stageInfo;
            this.scriptContext = scriptContext;
            assessmentInfo = new AssessmentInfo();
            SetContextResources(stageInfo);
            BeforeCreateController();
            controller = CreateController();
            StartController();
        }

        /// <summary>
        /// Publishes what the stage's task reads from the shared context, before its controller
        /// is created.
        /// </summary>
        protected virtual void SetContextResources(GeneralBatteryStageInfo stageInfo)
        {
        }

        /// <summary>
        /// Prepares the stage, such as its parameters and assets, before its controller is created.
        /// </summary>
        protected virtual void BeforeCreateController()
        {
        }

        protected abstract ITaskController CreateController();

        /// <summary>
        /// Begins the controller, which calls back once its tasks are done.
        /// </summary>
        protected virtual void StartController() => controller.Begin(done => FinishTask());

        /// <summary>
        /// Runs when the task is done, before the battery advances.
        /// </summary>
        protected virtual void OnTaskFinished()
        {
        }

        /// <summary>
        /// Stops the task before it is done; finishCallback runs once it has stopped. A task
        /// that its controller runs alone has nothing of its own to stop.
        /// </summary>
        public virtual void AbortTask(Action finishCallback) => finishCallback();

        protected void FinishTask()
        {
            OnTaskFinished();
            BatteryManager.AdvanceBatteryStage();
        }

        /// <summary>
        /// The state an adaptive algorithm was saved with under key, or a null value when none
        /// was. The states are kept in the program's data folder, so that a later session takes
        /// up where the last one stopped.
        /// </summary>
        public static JsonValue GetSavedAlgorithmState(string key)
        {
            return SavedAlgorithmStates()[key ?? ""];
        }

        public static void SaveAlgorithmState(IAdaptiveDifficultyAlgorithm algorithm, string key)
        {
            if (algorithm is ISerializableAdaptiveDifficultyAlgorithm serializable)
            {
                JsonObject states = SavedAlgorithmStates();
                states[key ?? ""] = serializable.SerializeState();
                Directory.CreateDirectory(Application.persistentDataPath);
                File.WriteAllText(AlgorithmStatesPath, states.ToString());
            }
        }

        private static string AlgorithmStatesPath => Path.Combine(Application.persistentDataPath, "AlgorithmStates.json");

        private static JsonObject SavedAlgorithmStates()
        {
            return File.Exists(AlgorithmStatesPath) ? JsonValue.Parse(File.ReadAllText(AlgorithmStatesPath)).AsJsonObject : new JsonObject();
        }
    }
}
