
/*
 * Inputs for Back2ItemConfigurator: the trial dataset and the stimulus set used to resolve cues
 * and probes.
 */
namespace NewBack2 {
public class Back2ItemConfiguratorConfig : TaskPattern.ITaskItemConfiguratorConfig {
  public Back2Dataset dataset;
  public Back2StimulusSet stimulusSet;
}
}
