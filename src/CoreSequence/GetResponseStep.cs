/*
 * The step that takes a response. It asks its sequence's handlers for one, handing itself over as
 * the handle to answer through, and waits. The first answer (a response, a timeout or an
 * override) ends the wait and later ones are ignored; with a timeout of 0 or more milliseconds the
 * step times out by itself when no answer has come by then. Times are Epoch times, and a hardware
 * time that is not given is -1.
 */
using System.Threading;
using BGC.Utility;
using Cysharp.Threading.Tasks;
using TaskPattern;
using UnityEngine;

namespace CoreSequence
{
    /// <summary>
    /// The response a GetResponseStep took: its value or a timeout, when responses opened and when
    /// the answer came, and an abort request set through the handle.
    /// </summary>
    public class ResponseStepResult<T>
    {
        public T Value { get; internal set; }
        public bool TimedOut { get; internal set; }
        public double StartTime { get; internal set; } = -1d;
        public double StartTimeHardware { get; internal set; } = -1d;
        public double ResponseTime { get; internal set; } = -1d;
        public double ResponseTimeHardware { get; internal set; } = -1d;
        public AbortRequest AbortRequest { get; internal set; }
    }

    public class GetResponseStep<T> : GeneralSequenceStep, ISequenceResponseHandle<T>
    {
        private readonly string _key;
        private readonly int _timeoutMilliseconds;
        private readonly bool _timedOut;
        private readonly T _value;
        private ResponseStepResult<T> _result;
        private bool _answered;

        /// <summary>
        /// timedOut and value are what the result holds until the step is answered. The tutorial
        /// controllers ask with autoContinueOnTimeout that a timeout lets the sequence go on, which
        /// a timeout always does here.
        /// </summary>
        public GetResponseStep(string key, int timeoutMilliseconds = -1, bool timedOut = false, T value = default,
            bool autoContinueOnTimeout = false)
        {
            _key = key;
            _timeoutMilliseconds = timeoutMilliseconds;
            _timedOut = timedOut;
            _value = value;
            _result = new ResponseStepResult<T> { TimedOut = timedOut, Value = value };
        }

        public ResponseStepResult<T> GetResult()
        {
            return _result;
        }

        /// <summary>
        /// Puts the given outcome in place of the answer, and takes it as the answer if none has come.
        /// </summary>
        public void OverrideResult(bool timedOut, T value)
        {
            _answered = true;
            _result.TimedOut = timedOut;
            _result.Value = value;
        }

        public override async UniTask RunAsync(CancellationToken ct)
        {
            _result.StartTime = Epoch.Time;
            Tools.EventDispatcher.OnSequenceResponseNeeded(_key, this);
            double start = Time.timeAsDouble;
            await UniTask.WaitUntil(() => _answered ||
                _timeoutMilliseconds >= 0 && (Time.timeAsDouble - start) * 1000d >= _timeoutMilliseconds,
                cancellationToken: ct);
            RespondAsTimedOut();
        }

        public override void Reset()
        {
            base.Reset();
            _answered = false;
            _result = new ResponseStepResult<T> { TimedOut = _timedOut, Value = _value };
        }

        public void Respond(T val)
        {
            RespondWithResponseTime(val, Epoch.Time);
        }

        public void RespondWithStartTime(T val, double startTime, double startTimeHardware = -1d)
        {
            RespondWithResponseAndStartTime(val, Epoch.Time, -1d, startTime, startTimeHardware);
        }

        public void RespondWithResponseTime(T val, double responseTime, double responseTimeHardware = -1d)
        {
            RespondWithResponseAndStartTime(val, responseTime, responseTimeHardware, _result.StartTime, _result.StartTimeHardware);
        }

        public void RespondWithResponseAndStartTime(T val, double responseTime, double responseTimeHardware,
            double startTime, double startTimeHardware)
        {
            Answer(false, val, responseTime, responseTimeHardware, startTime, startTimeHardware);
        }

        public void RespondAsTimedOut()
        {
            RespondAsTimedOutWithStartTime(_result.StartTime, _result.StartTimeHardware);
        }

        public void RespondAsTimedOutWithStartTime(double startTime, double startTimeHardware = -1d)
        {
            Answer(true, _result.Value, Epoch.Time, -1d, startTime, startTimeHardware);
        }

        public void SetAbortRequest(AbortRequest abortRequest)
        {
            _result.AbortRequest = abortRequest;
        }

        private void Answer(bool timedOut, T value, double responseTime, double responseTimeHardware,
            double startTime, double startTimeHardware)
        {
            if (_answered)
            {
                return;
            }
            _answered = true;
            _result.TimedOut = timedOut;
            _result.Value = value;
            _result.ResponseTime = responseTime;
            _result.ResponseTimeHardware = responseTimeHardware;
            _result.StartTime = startTime;
            _result.StartTimeHardware = startTimeHardware;
        }
    }
}
