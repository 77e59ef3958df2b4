/*
 * The tutorials of the MURI and Jalvotia tasks. A builder gives a task MuriTutorialTros with the
 * keys of its tutorial screens: before the task's trials the tros show one screen per key, in
 * order, each until its Continue button is tapped. A tutorial phase itself is a MuriTutorialTask
 * with the tutorial views, which runs no trials: its tros' screens are all it shows. The Jalvotia
 * tutorials work the same way. The build copies this file into each generation's namespace.
 */
using CoreTP;
using Cysharp.Threading.Tasks;
using JALVOTIA.Core;
using TaskPattern;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace JALVOTIA {
  public class MuriTutorialsTrosConfig : ICoreTaskTrosConfig
  {
    public string[] tutorialKeys;
  }

  public class MuriTutorialTros : ICoreTaskTros
  {
    private ICoreTroActivity _introActivity;
    private ICoreTroActivity _outroActivity;
    private MuriTutorialsTrosConfig _config;

    public ICoreTroActivity CoreIntroActivity { set { _introActivity = value; } }
    public ICoreTroActivity CoreOutroActivity { set { _outroActivity = value; } }
    public ICoreTaskTrosConfig Config { set { _config = value as MuriTutorialsTrosConfig; } }

    public ICoreTaskTros SetIntro(ICoreTroActivity introActivity)
    {
      _introActivity = introActivity;
      return this;
    }

    public ICoreTaskTros SetOutro(ICoreTroActivity outroActivity)
    {
      _outroActivity = outroActivity;
      return this;
    }

    public ICoreTaskTros SetConfig(ICoreTaskTrosConfig config)
    {
      Config = config;
      return this;
    }

    /// <summary>
    /// Shows the tutorial screens, then the intro activity if one is set.
    /// </summary>
    public async UniTask<bool> BeginIntro()
    {
      foreach (string key in _config?.tutorialKeys ?? new string[0])
      {
        await ShowScreen(key);
      }
      return _introActivity != null && await _introActivity.Begin();
    }

    public async UniTask<bool> BeginOutro()
    {
      return _outroActivity != null && await _outroActivity.Begin();
    }

    /// <summary>
    /// One screen: an object named after the key that shows the key, and its Continue button.
    /// </summary>
    private static async UniTask ShowScreen(string key)
    {
      CoreIntroViewElements elements = new GameObject(key).AddComponent<CoreIntroViewElements>();
      elements.gameObject.AddComponent<TextMeshProUGUI>().text = key;
      elements.Container = elements.transform;
      Button button = new GameObject("Continue").AddComponent<Button>();
      button.transform.SetParent(elements.transform, false);
      elements.DefaultTapElement = button;

      bool continued = false;
      CoreTroActivityView view = new CoreTroActivityView();
      view.SetElements(elements);
      view.SetDefaultTapHandler((sender, index) => continued = true);
      view.Present();
      await UniTask.WaitUntil(() => continued);
      view.Dismiss();
      Object.Destroy(elements.gameObject);
    }
  }

  /// <summary>
  /// The task of a tutorial phase, on a dataset with no trials.
  /// </summary>
  public class MuriTutorialTask : CoreTask
  {
    protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
    {
      return null;
    }
  }

  public class MuriTutorialStimulusView : GeneralTaskView { }

  public class MuriTutorialResponseView : GeneralTaskResponseView { }

  public class JalvotiaTutorialsTrosConfig : MuriTutorialsTrosConfig { }

  public class JalvotiaTutorialTros : MuriTutorialTros { }

  public class JalvotiaTutorialTask : MuriTutorialTask { }

  public class JalvotiaTutorialStimulusView : MuriTutorialStimulusView { }

  public class JalvotiaTutorialResponseView : MuriTutorialResponseView { }
}
