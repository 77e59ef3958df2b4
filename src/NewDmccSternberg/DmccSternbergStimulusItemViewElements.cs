using UnityEngine;
using NewMuri.Core;
using TMPro;

namespace NewDmccSternberg
{
// Create an instance of this MonoBehavior and reference it in DmccSternbergStimulusView
public class DmccSternbergStimulusItemViewElements : CoreStimulusViewElements
{
	public TMP_Text label;
}

} // end namespace DmccSternberg
