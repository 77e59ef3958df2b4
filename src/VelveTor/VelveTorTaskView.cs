/*
 * Task view whose private accessors recast the base Elements and Config to the VelveTor types with
 * as, which gives null for any other type. Its config adds only an includeProgess flag, false by
 * default.
 */
using UnityEngine;
using RSG;
using CoreTP;

using JALVOTIA;
using TaskPattern;

using Core.Task;
using Core.TaskView;
using Core.Animations.Ports;
using Core.Animations;

namespace VelveTor
{
    public class VelveTorTaskView : SolvirelTaskView
    {
        private VelveTorTaskViewElements _elements {
            get { return Elements as VelveTorTaskViewElements; }
        }
        private VelveTorTaskViewConfig _config {
            get { return Config as VelveTorTaskViewConfig; }
        }
    }
    public class VelveTorTaskViewConfig : ITaskViewConfig
    {
        public bool includeProgess = false;
    }
}
