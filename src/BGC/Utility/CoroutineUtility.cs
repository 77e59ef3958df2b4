using System;
using System.Collections;
using UnityEngine;

namespace BGC.Utility
{
    /// <summary>
    /// Runs timed work on the engine's clock for code that has no MonoBehaviour of its own.
    /// </summary>
    public static class CoroutineUtility
    {
        private class Host : UnityEngine.MonoBehaviour
        {
        }

        private static Host _host;

        /// <summary>
        /// Calls function once time seconds have passed.
        /// </summary>
        public static void RunFunctionAfterTime(float time, Action function)
        {
            if (_host == null)
            {
                _host = new GameObject(nameof(CoroutineUtility)).AddComponent<Host>();
            }
            _host.StartCoroutine(RunAfter(time, function));
        }

        /// <summary>
        /// Calls step every frame with the seconds passed, up to duration, then calls done.
        /// </summary>
        public static IEnumerator TimedCoroutineForwardTime(float duration, Action<float> step, Action done)
        {
            for (float t = 0f; t < duration; t += Time.deltaTime)
            {
                step(t);
                yield return null;
            }
            step(duration);
            done();
        }

        private static IEnumerator RunAfter(float time, Action function)
        {
            yield return new WaitForSeconds(time);
            function();
        }
    }
}
