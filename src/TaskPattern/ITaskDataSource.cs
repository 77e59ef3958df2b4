/*
 * The contracts of a task's data: the data source that loads the datasets, the item configurator
 * that turns a trial index into the next item, and the timing config.
 */
namespace TaskPattern
{
    public interface ITaskDataSource
    {
        void Configure(ITaskDataSourceConfig config);
    }

    public interface ITaskDataSourceConfig { }

    /// <summary>
    /// Picks each trial's item. Configure returns the configurator, so the call can be chained.
    /// </summary>
    public interface ITaskItemConfigurator
    {
        ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config);
    }

    public interface ITaskItemConfiguratorConfig { }

    public interface ITaskItemConfiguratorParams { }

    public interface ITaskTimingConfig { }

    public interface ITaskTimingConfigSource
    {
        ITaskTimingConfig TimingConfig { get; set; }
    }
}
