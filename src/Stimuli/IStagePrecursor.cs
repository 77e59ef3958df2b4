using BGC.Parameters;
using BGC.Scripting;

namespace Stimuli
{
    /// <summary>
    ///     A stage that grants the ability to say whether the stage should run or not.
    /// </summary>
    [PropertyGroupTitle("Stage Precursor", "")]
    public interface IStagePrecursor : IPropertyGroup
    {
        /// <summary>
        ///     Whether the stage should run based upon the current global runtime context.
        /// </summary>
        /// <param name="globalContext">the global context to base the selection upon</param>
        /// <returns>whether the stage should run or not</returns>
        bool GetShouldRun(GlobalRuntimeContext globalContext);

        /// <summary>
        /// Reports whether the current settings are valid, separately from GetShouldRun's runtime
        /// decision.
        /// </summary>
        bool CurrentValuesValid();

        /// <summary>
        /// The rectifier container is passed in so the precursor can update it.
        /// </summary>
        void UpdateStateVarRectifier(InputRectificationContainer rectifier);
    }
}
