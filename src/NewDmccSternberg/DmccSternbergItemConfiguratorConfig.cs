/*
 * Hands the item configurator, at configure time, the dataset whose Trials it indexes per trial,
 * plus the stimulus set.
 */
using TaskPattern;
using LightJson;

namespace NewDmccSternberg
{
//
// DmccSternbergItemConfiguratorConfig
//
public class DmccSternbergItemConfiguratorConfig : ITaskItemConfiguratorConfig
{
	public DmccSternbergDataset dataset;
	public DmccSternbergStimulusSet stimulusSet;
}

}  // end namespace
