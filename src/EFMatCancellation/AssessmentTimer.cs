using System;
using TMPro;
using UnityEngine;

namespace EFMatCancellation
{
    /// <summary>
    /// The countdown of a timed assessment: once started it counts the seconds down on the
    /// engine's clock, shows them on its label as minutes and seconds, and calls back when none
    /// are left.
    /// </summary>
    public class AssessmentTimer : MonoBehaviour
    {
        public TMP_Text label;

        private float _remaining;
        private bool _running;
        private Action _done;

        public bool HasBeenStarted { get; private set; }

        public void StartTimer(float seconds, Action done)
        {
            HasBeenStarted = true;
            _remaining = seconds;
            _done = done;
            _running = true;
            ShowRemaining();
        }

        public float GetRemainingTime()
        {
            return _remaining;
        }

        public void KillTimer()
        {
            _running = false;
        }

        private void Update()
        {
            if (!_running)
            {
                return;
            }
            _remaining = Mathf.Max(0f, _remaining - Time.deltaTime);
            ShowRemaining();
            if (_remaining <= 0f)
            {
                _running = false;
                _done?.Invoke();
            }
        }

        private void ShowRemaining()
        {
            int seconds = Mathf.CeilToInt(_remaining);
            label.text = $"{seconds / 60}:{seconds % 60:00}";
        }
    }
}
