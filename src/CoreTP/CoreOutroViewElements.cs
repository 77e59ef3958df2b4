/*
 * Outro view elements; every member comes from CoreTroActivityViewElements.
 */
using TaskPattern;
using UnityEngine;

namespace CoreTP {
    public class CoreOutroViewElements : CoreTroActivityViewElements, ICoreViewElements, ITaskViewElements{
    }
}
