/*
 * The old 2-back's times in seconds, which its data source copies onto every trial. The panel
 * sets the response window of a trial that needs a response as trialTimeoutTime, which the data
 * source reads as trialTimoutTime. Beside them, what only the old panel sets on the task config:
 * the response buttons' opacities and keys.
 */
using JALVOTIA.Core;
using TaskPattern;

namespace Back2
{
  public class Back2TimingConfig : GeneralTaskTimingConfig
  {
    public float itiDurationSec = 1f;
    public float stimDisplayTime = 2f;
    public float noResponseRequiredTimeoutTime = 5f;
    public float trialTimoutTime => trialTimeoutTime;
  }

  public partial class Back2TaskConfig
  {
    public double enabledResponseButtonOpacity;
    public double disabledResponseButtonOpacity;
    public NewGeneralTaskResponseKeyboardInputConfig KeyboardConfig { get; set; }
  }
}
