using DirectionTask;
using DirectionTask.Input;
using TaskPattern;
using UnityEngine.UI;

/// <summary>
/// A global-namespace type, distinct from CoreSkin.ISkin despite the shared name.
/// </summary>
public interface ISkin
{
    /// <summary>
    /// SkinType values follow declared order, starting with Default at 0, so reordering renumbers
    /// them.
    /// </summary>
    SkinType SkinType { get; }
    void Apply();
    ITaskViewElements ControllerViewElements();
}

/// <summary>
/// The types of skins.
/// </summary>
public enum SkinType
{
    /// <summary>
    /// The default skin, demonstrating the behavior of all permutations of parameters.
    /// </summary>
    Default,
    /// <summary>
    /// The WIRCS skin
    /// </summary>
    WIRCS,

    /// <summary>
    /// The EF Match skin
    /// </summary>
    EFMat,

    /// <summary>
    /// The ADHD skin
    /// </summary>
    ADHD,

    /// <summary>
    /// The GoNoGo skin
    /// </summary>
    GoNoGo,

    /// <summary>
    /// The ACE diff scores skin
    /// </summary>
    ACE
}
