/*
 * Builds the task list for the controller. BuildTasks first creates one MuriHubDataSource from the
 * view elements' dataset asset set and the task config's timing and fixed-trial string. It then
 * configures a single MuriHubAssessmentTaskBuilder and adds the task that builder produces.
 * CreateDataSource has to run before any builder is configured, because ConfigureBuilder reads
 * DataSource.
 */
using TaskPattern;
using NewMuri.Core;
using UnityEngine;
using CoreTP;
using System.Collections.Generic;
using Tobii.Research;

namespace NewMuriHub
{
// Summary:
// Concrete example of App-specific implementation of ICoreTasksProvider using CoreTP
public class MuriHubTasksProvider: CoreTasksProvider
{

    /// <summary>
    /// Null when TaskConfig is not a MuriHubTaskConfig; CreateDataSource reads TimingConfig and
    /// fixedTrials through it.
    /// </summary>
    private MuriHubTaskConfig _taskConfig => TaskConfig as MuriHubTaskConfig;
    // Summary: The concrete MuriHubDataSource being used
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

    private void BuildTask( CoreTaskBuilder builder )
    {
        Tasks.Add( ConfigureBuilder( builder ).BuildTask() );
    }

    protected CoreTaskBuilder ConfigureBuilder( CoreTaskBuilder builder )
    {
        builder.DataSource = DataSource;
        // The builder gets the result of ShallowCloneConfig, not _taskConfig itself. The
        // assessment builder then writes dataSource, dataset and stimulusSet onto whatever config
        // it receives.
        builder.TaskConfig = ShallowCloneConfig(_taskConfig);
        builder.ViewElements = ViewElements;
        builder.BuilderConfig = null;

        return builder;
    }


    protected virtual void CreateDataSource()
    {
        var dataSource = new MuriHubDataSource();
        // fixedTrials passes from the task config through this data source config into
        // MuriHubDataset.CreateTrials.
        dataSource.Configure(new MuriHubDataSourceConfig
        {
            datasetSourceAssetSet = (ViewElements as MuriHubTaskControllerViewElements).datasetSourceAssetSet,
            timingConfig = _taskConfig.TimingConfig as MuriHubTimingConfig,
            fixedTrials = _taskConfig.fixedTrials,
        });

        DataSource = dataSource;
    }

    /// <summary>
    /// Virtual, so a subclass can change how the config is copied for each builder.
    /// </summary>
    protected virtual CoreTaskConfig ShallowCloneConfig( CoreTaskConfig taskConfg ) {
        return CoreTPCloneUtil.CtpShallowClone( taskConfg );
    }
}
}
