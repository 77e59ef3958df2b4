/*
 * The words of a trial, on the one label of its elements: PresentLists, run in the pretrial,
 * shows the first study list, then the second, each for its duration, then nothing for the delay;
 * presenting the view shows the probe for its duration. The build compiles this file into
 * NewDmccSternberg as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using TaskPattern;

namespace DmccSternberg
{
	public class DmccSternbergStimulusViewConfig : ITaskViewConfig
	{
		public DmccSternbergItemConfig itemConfig;
	}


	public class DmccSternbergStimulusView : GeneralTaskView
	{
		private DmccSternbergStimulusItemViewElements _elements => Elements as DmccSternbergStimulusItemViewElements;
		private DmccSternbergStimulusViewConfig _config => Config as DmccSternbergStimulusViewConfig;

		/// <summary>
		/// Counts what the label has shown, so that the end of a probe that was answered early
		/// does not clear what a later trial, or the next phase's view on the same label, shows.
		/// </summary>
		private int _shown;

		public async UniTask PresentLists()
		{
			DmccSternbergTimingConfig timing = _config.itemConfig.timingConfig;
			_elements.container.gameObject.SetActive(true);
			await Show(Words(_config.itemConfig.list1), timing.list1Duration);
			await Show(Words(_config.itemConfig.list2), timing.list2Duration);
			await Show("", timing.delay);
		}

		protected override bool DoPresent()
		{
			Show(_config.itemConfig.probe);
			int probe = _shown;
			RunAfterDelay(_config.itemConfig.timingConfig.probeDuration, () =>
			{
				if (_shown == probe)
				{
					Show("");
				}
			}).Forget();
			return false;
		}

		protected override bool DoDismiss()
		{
			Show("");
			_elements.container.gameObject.SetActive(false);
			return false;
		}

		private UniTask Show(string text, float seconds)
		{
			Show(text);
			return UniTask.Delay(TimeSpan.FromSeconds(seconds));
		}

		private void Show(string text)
		{
			_elements.label.text = text;
			_shown++;
		}

		/// <summary>
		/// A list's words one a line; the empty word that ends a short first list is left out.
		/// </summary>
		private static string Words(List<string> words)
		{
			return string.Join(Environment.NewLine, words.Where(word => !string.IsNullOrEmpty(word)));
		}
	}
}
