using UnityEngine;
using NewMuri.Core;
using NewMuri;

namespace NewDmccSternberg
{
// Associate an instance of this MonoBehavior to your GeneralResponseView derived class
public class DmccSternbergResponseViewElements : CoreResponseViewElements
{
	/// <summary>
	/// buttonA answers index 0 with button1Label; buttonB answers 1 with button2Label.
	/// </summary>
	public MuriButton buttonA;
	public MuriButton buttonB;
}

} // end namespace DmccSternberg
