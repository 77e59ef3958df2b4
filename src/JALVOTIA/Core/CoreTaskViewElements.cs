/*
 * The scene's view elements that a controller hands to its builders: the task's own elements
 * with the stimulus and response elements inside them, and, by key, the elements of anything
 * else a trial presents. Each task's elements derive from these. The build copies this file into
 * each generation's namespace.
 */
using System.Linq;
using TaskPattern;
using UnityEngine;

namespace JALVOTIA.Core
{
    /// <summary>
    /// The view elements of one controller. ViewElementsWithKey finds the elements whose object
    /// carries the key as its name among the children, shown or hidden.
    /// </summary>
    public class CoreTaskControllerViewElements : MonoBehaviour, ICoreViewElementsProvider
    {
        [field: SerializeField] public CoreTaskViewElements TaskElements { get; set; }

        public ICoreViewElementsProvider ViewElementsProvider => this;

        public ITaskViewElements ViewElementsWithKey(string key) {
            return GetComponentsInChildren<ITaskViewElements>(true).FirstOrDefault(e => (e as Component)?.name == key);
        }
    }

    public class CoreTaskViewElements : MonoBehaviour, ITaskViewElements
    {
        [field: SerializeField] public CoreStimulusViewElements StimulusViewElements { get; set; }
        [field: SerializeField] public CoreResponseViewElements ResponseViewElements { get; set; }
    }

    public class CoreStimulusViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
    }

    public class CoreResponseViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
    }
}
