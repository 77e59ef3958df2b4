/*
 * Tutorial task whose logger finalization does nothing, so the tutorial ends without finalizing
 * trial or summary logs.
 */
using EFMat;
using EFMat.log;
using EFMatComparison;
using ZENTANOR;
using UnityEngine;
using UnityEngine.Events;
using TaskPattern;
using UnityEngine.UI;

namespace EFMatMagnitude
{
    public class EFMatMagnitudeTutorialTask : EFMatTutorialTask
    {
        protected override void FinalizeLoggers() { }
    }
}
