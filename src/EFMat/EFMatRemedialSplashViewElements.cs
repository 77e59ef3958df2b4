using UnityEngine;
using UnityEngine.UI;

namespace EFMat
{
    /// <summary>
    /// The splash a remedial task shows before its first trial, until its ready button is clicked.
    /// </summary>
    public class EFMatRemedialSplashViewElements : MonoBehaviour
    {
        public Transform container;
        public Button readyButton;
    }
}
