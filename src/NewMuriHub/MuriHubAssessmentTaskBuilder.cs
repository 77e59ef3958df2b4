/*
 * Prepares the assessment task's config before the task is built. It stores the data source, that
 * source's "default" dataset and the first stimulus set from the view elements on the config. It
 * then gives the builder an item configurator chosen with an empty key, plus a configurator config
 * built from that dataset.
 */
using TaskPattern;
using NewMuri.Core;
using NewMuri;
using UnityEngine;
using LightJson;

namespace NewMuriHub
{
// Summary:
// Example Build concerete CTPAAssessmentTaskBuilder
public class MuriHubAssessmentTaskBuilder : MuriHubBaseTaskBuilder
{
    // Section: Tasks Builder Configurations

    protected override CoreGeneralTaskBuilder BaseBuilder()
    {
        CoreGeneralTaskBuilder builder = base.BaseBuilder();

        _taskConfig.dataSource = _dataSource;
        _taskConfig.dataset = UseDataset( _taskConfig.dataSource );
        _taskConfig.stimulusSet = (_viewElements as MuriHubTaskControllerViewElements).stimulusSets[0];
        builder.SetTaskConfig( _taskConfig );

        string key = "";
        builder.SetItemConfigurator( ItemConfiguratorWithKey( key ) );
        builder.SetItemConfiguratorConfig( ItemConfiguratorConfig( _taskConfig.dataset ));

        return builder;
    }

    protected override MuriHubDataset UseDataset( MuriHubDataSource dataSource ) {
        // Returns null, after the data source logs an error, when no "default" dataset exists.
        return dataSource.DatasetWithKey( "default" );
    }
}
}
