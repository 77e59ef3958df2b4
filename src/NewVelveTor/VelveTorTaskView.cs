/*
 * Stroop-squared task view that only adds cast-on-read access to its elements and config. All of
 * its behaviour comes from SolvirelTaskView.
 */
using NewMuri;
using UnityEngine;

namespace NewVelveTor
{
    public class VelveTorTaskView : SolvirelTaskView
    {
        private VelveTorTaskViewElements _elements => Elements as VelveTorTaskViewElements;
        private VelveTorTaskViewConfig _config => Config as VelveTorTaskViewConfig;
    }
}
