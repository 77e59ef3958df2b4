using System.Collections.Generic;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;
using ZENTANOR;

/// <summary>
/// The scene's parts of a tutorial: its container, the keyframed sequences it plays in order, and
/// the button that ends it once they have played.
/// </summary>
public class EFMatTutorialViewElements : MonoBehaviour, ITaskViewElements
{
    public Transform container;
    public List<TKeyframeSequence> sequences;
    public Button continueButton;
}

public class EFMatTaskTutorialViewElements : EFMatTutorialViewElements
{
}
