/*
 * Gives the responder the timing settings; their trialTimeoutTime sets its time-out.
 */
using TaskPattern;

namespace NewDmccSternberg
{
public class DmccSternbergResponderConfig : GeneralTaskResponderConfig
{
	public DmccSternbergTimingConfig timingConfig;
}

} // end namespace NewDmccSternberg
