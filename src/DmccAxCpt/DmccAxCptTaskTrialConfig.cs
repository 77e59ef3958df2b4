/*
 * Trial config type for DmccAxCpt, with no members beyond CoreTaskTrialConfig.
 */
using UnityEngine;
using TaskPattern;

namespace DmccAxCpt
{
	public class DmccAxCptTaskTrialConfig : JALVOTIA.Core.CoreTaskTrialConfig
	{
	}
}
