using UnityEngine;
using TaskPattern;
using NewMuri.Core;
using EFMat;
using GeneralTaskResponseKeyboardInputConfig = NewMuri.Core.GeneralTaskResponseKeyboardInputConfig;

namespace NewDmccSternberg
{
// The MUST be associated with response view derived from GeneralResponseView
// Style properties can likely remain the same.
public class DmccSternbergResponseViewConfig : ITaskViewConfig 
{
	// - Item configuration
	public DmccSternbergItemConfig itemConfig;

	// - Timing configuration
	public DmccSternbergTimingConfig timingConfig;

	// Key Configs for each stimulus view
	public GeneralTaskResponseKeyboardInputConfig keyboardInputConfig;

	// - Button Alphas
	public float enabledButtonAlpha;
	/// <summary>
	/// Alphas are applied once, at first presentation; later changes have no effect.
	/// </summary>
	public float disabledButtonAlpha;
}

} // end namespace DmccSternberg
