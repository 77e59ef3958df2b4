/*
 * Adds a scotoma selection to the reading stage and inherits everything else. The VR bootstrapper
 * reads this stage type when it builds its task config.
 */
using BGC.Parameters;
using JetBrains.Annotations;
using Algorithm.ValueSource;
using Stimuli;

namespace Stimuli
{
    [PropertyChoiceTitle("XRPsys: MNRead", "XRPsysMNRead", Descriptor = "XRPsys MNRead Task")]
    [PropertyChoiceInfo("XRPsys MNRead Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", DefaultValue = "MNRead")]
    public class XRPsysMNReadTaskStageInfo : NewMNReadTaskStageInfo
    {
        /// <summary>
        /// Marked CanBeNull. The VR bootstrapper passes the chosen object into the task config
        /// unchanged.
        /// </summary>
        [PropertyGroupTitle(Title = "Scotoma Properties")]
        [AppendSelection(Options =
            new object[]
            {
                typeof(XRPsysNoScotomaProperties),
                typeof(XRPSysScotomaProperties)
            })]
        [CanBeNull] public IXRPsysScotomaProperties ScotomaProperties { get; set; }
    }
}
