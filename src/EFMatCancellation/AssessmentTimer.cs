using System;
using TMPro;
using UnityEngine;

namespace EFMatCancellation
{
    /// <summary>
    /// A countdown shown in whole seconds. StartTimer runs it for the given seconds and calls back
    /// when they have passed; KillTimer stops it without calling back.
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
            HasBeenStarted = _running = true;
            _remaining = seconds;
            _done = done;
            Show();
        }

        public float GetRemainingTime() => _remaining;

        public void KillTimer()
        {
            _running = false;
            _done = null;
        }

        private void Update()
        {
            if (!_running)
            {
                return;
            }
            _remaining = Mathf.Max(0, _remaining - Time.deltaTime);
            Show();
            if (_remaining <= 0)
            {
                _running = false;
                Action done = _done;
                _done = null;
                done?.Invoke();
            }
        }

        private void Show()
        {
            label.text = Mathf.CeilToInt(_remaining).ToString();
        }
    }
}
