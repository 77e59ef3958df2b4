/*
 * Scene references for the task view: its container.
 */
using UnityEngine;
using UnityEngine.UI;
using TaskPattern;
using JALVOTIA.Core;

namespace DmccAxCpt
{
	public class DmccAxCptTaskViewElements : CoreTaskViewElements
	{
    public Transform container;
	}
}
