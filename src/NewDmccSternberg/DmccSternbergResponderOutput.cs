/*
 * Per-trial response timing from the responder; responseTime is -1 whenever timedOut is true.
 */
using TaskPattern;
using EFMat;

namespace NewDmccSternberg
{
public class DmccSternbergResponderOutput : GeneralTaskResponderOutput
{
	public double responseTime;
	public double responseStartTime;

	public bool timedOut;
}

} // end namespace NewDmccSternberg
