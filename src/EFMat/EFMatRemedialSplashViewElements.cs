using System;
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

        /// <summary>
        /// Shows the splash; the ready button hides it and calls ready, once.
        /// </summary>
        public void ShowUntilReady(Action ready)
        {
            container.gameObject.SetActive(true);
            readyButton.onClick.AddListener(() =>
            {
                container.gameObject.SetActive(false);
                readyButton.onClick.RemoveAllListeners();
                ready();
            });
        }
    }
}
