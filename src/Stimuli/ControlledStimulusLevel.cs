/*
 * Provides a controlled, non-dichotic stimulus level and a view that builds editor widgets for
 * controlled stages. ControlledStimulusLevel passes the inherited GetValue result through the
 * IStimulusLevel interface. ControlledStimulusView draws either the task's property group or the
 * stage's algorithm. When it draws the algorithm, it also draws one container for each parameter
 * template and hands each one the list of control sources it can bind to.
 */
using BGC.Parameters;
using BGC.Parameters.View;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Stimuli
{
	/// <summary>
	/// Parameter that represents the level of a presented stimulus.
	/// </summary>
	[DoubleFieldDisplay("BaseValue", "Base Presentation Level", 50.0, -100, 200.0, "dB")]
	[DoubleFieldDisplay("ConvergenceValue", "Convergence Presentation Level", 0, -100, 200.0, "dB")]
	
	[DoubleFieldDisplay("Min", "Minimum Presentation Level", -20.0, -100, 200.0, "dB")]
	[DoubleFieldDisplay("Max", "Maximum Presentation Level", 90.0, -100, 200.0, "dB")]
	
	[DoubleFieldDisplay("BaseMajorFactor", "Base Major Factor", 2, 1, 200.0, "")]
	[DoubleFieldDisplay("StepsToMajorFactor", "Steps To Major Factor", 10, 1, 200.0, "")]
	
	[DoubleFieldDisplay("BaseStepSize", "Base Step Size", 2.0, 0, 200.0, "dB")]
	
	public class ControlledStimulusLevel : ControlledSimpleDoubleProperty, IStimulusLevel
	{
		double IStimulusLevel.GetStimulusLevel()
		{
			return GetValue();
		}

		bool IStimulusLevel.IsDichotic()
		{
			return false;
		}

		/// <summary>
		/// Returns levels for both the left and right channels. Left channel level queried first.
		/// </summary>
		(double left, double right) IStimulusLevel.GetStimulusLevels()
		{
			// Not dichotic, so the same controlled value goes to both channels; a value of 55 dB
			// returns (55, 55).
			double level = GetValue();
			return (level, level);
		}
	}

	public class ControlledStimulusView : StimulusView
	{
		protected override Type FallbackSetupMethodsClass { get; } = typeof(SetupMethods);

		public void VisualizeTask(ControlledStageInfo stageInfo, Transform parentTransform)
		{
			// The partial property group is built first, before VisualizePropertyGroup runs the
			// callback that spawns the widgets.
			stageInfo.BuildPartialPropertyGroup();
			 VisualizePropertyGroup(
				stageInfo,
				 parentTransform,
				() => SpawnPropertyWidgets(stageInfo, parentTransform)
			);
		}
		
		public void VisualizeAlgorithm(ControlledStageInfo stageInfo, Transform parentTransform)
		{
			// The first container holds the algorithm's own properties; each template gets its own
			// container further down.
			var container = SpawnPropertyGroupContainer();
			var algorithm = stageInfo.GetAlgorithm();
			
			container.transform.SetParent(parentTransform, false);
			container.label.text = algorithm.GetSelectionTitle();
			
			//Disable selection options
			container.options.gameObject.SetActive(false);
			
			// Visualize algorithm properties
			SpawnPropertyWidgets(algorithm, container.propertyFrame.transform, container.titleBox, SpawningBehavior.NaturalOrder);

			// Construct list of channel sources to pass down to templates 
			var displayNames = new List<string> {"Unassigned"};
			// displayNames and sourceList are parallel lists. Index 0 is the "Unassigned" entry,
			// paired with an empty group path and index 0, so a position chosen in the display
			// list maps to the same position in sourceList.
			var sourceList = new List<(string sourceName, int sourceIndex)> {("", 0)};

			foreach (var source in stageInfo.GetAll<IControlSource>())
			{
				// Each control source adds one entry for every sub-source it reports. For example,
				// one source with a count of 2 gives displayNames ["Unassigned", name0, name1] and
				// sourceList [("",0), (path,0), (path,1)].
				for (var i = 0; i < source.GetSourceCount(); i++)
				{
					displayNames.Add(source.GetSourcePathDisplayName(i));
					sourceList.Add((source.GetGroupPath(true), i));
				}
			}

			// Visualize templates
			foreach (var template in stageInfo.GetTemplates())
			{
				// The container variable is reused for each template; the algorithm's container is
				// already parented, so overwriting the variable does not drop it.
				container = SpawnPropertyGroupContainer();
				container.transform.SetParent(parentTransform, false);
				container.label.text = template.GetAdaptiveTemplateTitle();

				// Disable selection options
				container.options.gameObject.SetActive(false);

				SpawnParameterTemplateWidgets(template, displayNames, sourceList, container);
			}
		}
	}
}
