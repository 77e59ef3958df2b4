/*
 * Defines a responder that waits for an answer with a timeout, and the output it passes on: start,
 * response and response-start times, plus whether the trial timed out. The two response times are
 * read from the sending view through IDmccSternbergResponderSource, which
 * DmccSternbergResponseView implements.
 */
using UnityEngine;
using BGC.Audio;
using BGC.Core;
using BGC.Extensions;
using BGC.Localization;
using BGC.LangUtil;
using BGC.Tween;
using BGC.Utility;
using EFMat;
using TaskPattern;
using TP = TaskPattern;


namespace DmccSternberg
{
	public class DmccSternbergResponderOutput : GeneralTaskResponderOutput
	{
		public double responseTime;
		public double responseStartTime;
		public bool timedOut;
	}


	public class DmccSternbergResponderConfig : GeneralTaskResponderConfig
	{
		public DmccSternbergTimingConfig timingConfig;
	}


	public class DmccSternbergResponder : GeneralTaskResponder
	{
		protected DmccSternbergResponderConfig _config { get { return Config as DmccSternbergResponderConfig; } }


		protected override bool CanTimeout()
		{
			return true;
		}


		protected override float TimeoutDurationInSeconds()
		{
			// Without a Sternberg config, trials time out after 15; otherwise the configured
			// trialTimeoutTime is used.
			return _config == null ? 15 : _config.timingConfig.trialTimeoutTime;
		}


		protected override void DoFinishBegin()
		{
			base.DoFinishBegin();
			(TaskView as TP.GeneralTaskResponseView)?.ResponderFinishedStartup();
		}


		protected override ITaskResponderOutput ConstructOutput(ITaskView sender)
		{
			// A responseTime of -1 marks a trial with no response. The response start time is read
			// whether or not the trial timed out.
			IDmccSternbergResponderSource _source = sender as IDmccSternbergResponderSource;
			return new DmccSternbergResponderOutput()
			{
				startTime = _startTime,
				responseTime = _noResponseTimeout ? -1 : _source.GetResponseTime(),
				responseStartTime = _source.GetResponseStartTime(),
				elapsedTime = _elapsedTime,
				timedOut = _noResponseTimeout
			};
		}
	}
}
