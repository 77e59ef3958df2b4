/*
 * Scene references for one response button: its container, the button and its label.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace TaskPattern
{
    public class GeneralTaskResponseViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public Button button;
        public TMP_Text buttonLabel;
    }
}
