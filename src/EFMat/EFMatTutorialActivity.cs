/*
 * The activities a task runs before its trials (its "tros"). An activity makes its view, or takes
 * the one its config holds, gives it the config's view elements and its view config, presents it
 * and plays it; when the view reports that it is done, the activity dismisses it and calls back.
 * The tutorial activity's view comes from CreateTutorialView; the UFO intro makes the activity it
 * runs with CreateActivity.
 */
using System;
using TaskPattern;

namespace EFMat
{
  public class EFMatTroActivityConfig : ITaskActivityConfig
  {
    /// <summary>
    /// The view the activity runs, when it makes none of its own.
    /// </summary>
    public ITaskView activityView;
    public ITaskViewElements activityViewElements;
  }

  public class NewEFMatTutorialActivityConfig : EFMatTroActivityConfig { }

  public class EFMatTroActivity : ITaskActivity
  {
    protected EFMatTroActivityConfig _config;
    protected EFMatTutorialView _view;

    public EFMatTutorialView View
    {
      get => _view;
      protected set => _view = value;
    }

    public ITaskActivity Configure(ITaskActivityConfig config)
    {
      _config = config as EFMatTroActivityConfig;
      _view ??= _config?.activityView as EFMatTutorialView;
      return this;
    }

    public void Begin(Action<ITaskActivity> done)
    {
      CreateView();
      _view.SetElements(_config?.activityViewElements);
      SetViewConfig();
      _view.ViewEventHandler = view =>
      {
        _view.ViewEventHandler = null;
        _view.Dismiss();
        done?.Invoke(this);
      };
      _view.Present();
      PlayActivity();
    }

    protected virtual void CreateView() { }

    protected virtual void SetViewConfig() { }

    protected virtual void PlayActivity()
    {
      _view.Play();
    }
  }

  /// <summary>
  /// The base of the newer tutorial activities, which make their own views.
  /// </summary>
  public class NewEFMatTutorialActivity : EFMatTroActivity { }

  public class EFMatTutorialActivity : EFMatTroActivity
  {
    protected EFMatTutorialView _tutorialView => _view;

    protected override void CreateView()
    {
      _view ??= CreateTutorialView();
    }

    protected virtual EFMatTutorialView CreateTutorialView()
    {
      return new EFMatTutorialActivityView();
    }

    protected override void PlayActivity()
    {
      PlayTutorial();
    }

    protected virtual void PlayTutorial()
    {
      _tutorialView.Play();
    }
  }

  /// <summary>
  /// An intro that runs the activity CreateActivity makes, configured with the intro's view
  /// elements; with no activity it ends at once.
  /// </summary>
  public class EFMatUFOTutorialActivityIntro : ITaskActivity
  {
    protected EFMatTroActivityConfig _config;

    public EFMatTroActivity Activity { get; private set; }

    public ITaskActivity Configure(ITaskActivityConfig config)
    {
      _config = config as EFMatTroActivityConfig;
      return this;
    }

    public void Begin(Action<ITaskActivity> done)
    {
      Activity = CreateActivity();
      ConfigureActivity();
      if (Activity == null)
      {
        done?.Invoke(this);
        return;
      }
      Activity.Begin(_ => done?.Invoke(this));
    }

    protected virtual EFMatTroActivity CreateActivity()
    {
      return null;
    }

    protected virtual void ConfigureActivity()
    {
      Activity?.Configure(_config);
    }
  }
}
