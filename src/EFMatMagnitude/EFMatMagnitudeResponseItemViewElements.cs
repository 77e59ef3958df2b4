/*
 * Scene references for one response choice: its container and the button whose clicks the response
 * view listens to.
 */
using UnityEngine;
using TaskPattern;
using UnityEngine.UI;

namespace EFMatMagnitude
{
    public class EFMatMagnitudeResponseItemViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public Button button;
    }
}
