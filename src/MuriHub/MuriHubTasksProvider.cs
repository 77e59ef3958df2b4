/*
 * Builds the task list for the assessment. BuildTasks clears the list, creates one data source
 * from the controller's view elements and the task config, and then runs a single
 * MuriHubAssessmentTaskBuilder. ConfigureBuilder gives each builder the shared data source, its
 * own config copy and the view elements, so the data source has to exist before any builder is
 * configured.
 */
using System.Collections.Generic;
using TaskPattern;
using JALVOTIA.Core;
using CoreTP;
using UnityEngine;

namespace MuriHub
{

  public class MuriHubTasksProvider : JALVOTIA.Core.CoreTasksProvider
  {
    private MuriHubTaskConfig _taskConfig => TaskConfig as MuriHubTaskConfig;
    public MuriHubDataSource DataSource { get; set; }

    public override void BuildTasks()
    {
      _tasks = new List<ITask>();
      CreateDataSource();
      BuildAssessment();
    }

    private void BuildAssessment()
    {
      BuildTask(new MuriHubAssessmentTaskBuilder());
    }

    private void BuildTask(CoreTaskBuilder builder)
    {
      Tasks.Add(ConfigureBuilder(builder).BuildTask());
    }

    protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder)
    {
      builder.DataSource = DataSource;
      // Builders get the result of CtpShallowClone rather than _taskConfig itself, and the
      // assessment builder writes dataset and stimulus fields into the config it receives.
      builder.TaskConfig = ShallowCloneConfig(_taskConfig);
      builder.ViewElements = ViewElements;
      builder.BuilderConfig = null;
      return builder;
    }

    protected virtual void CreateDataSource()
    {
      var dataSource = new MuriHubDataSource();
      dataSource.Configure(new MuriHubDataSourceConfig
      {
        datasetSourceAssetSet = (ViewElements as MuriHubTaskControllerViewElements).datasetSourceAssetSet,
        timingConfig = _taskConfig.TimingConfig as MuriHubTimingConfig,
        fixedTrials = _taskConfig.fixedTrials
      });
      DataSource = dataSource;
    }

    protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg)
    {
      return CoreTPCloneUtil.CtpShallowClone(taskConfg);
    }

  }

}
