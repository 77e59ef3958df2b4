using System.Collections.Generic;
using BGC.Parameters;
using BGC.Parameters.Algorithms;

namespace Stimuli
{
    /// <summary>
    /// A stage whose values an adaptive algorithm controls through templates, as the controlled
    /// stimulus view shows it.
    /// </summary>
    public abstract class ControlledStageInfo : GeneralBatteryStageInfo
    {
        /// <summary>
        /// Builds the part of the stage's groups that the view draws.
        /// </summary>
        public abstract void BuildPartialPropertyGroup();

        public abstract IAlgorithm GetAlgorithm();

        public abstract IEnumerable<IParameterTemplate> GetTemplates();
    }
}
