using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.XR.Interaction.Toolkit.UI;

/// <summary>
/// At Start, leaves only XRUIInputModule enabled on the current EventSystem so other modules do not
/// also drive UI. Does nothing if no EventSystem exists yet.
/// </summary>
public class EventSystemNonVRModuleDisabler : MonoBehaviour
{
    void Start()
    {
        var es = EventSystem.current;
        if (es == null) return;

        // There can be more than one input module on the event system – disable all but the XR one
        foreach (var module in es.GetComponents<BaseInputModule>())
        {
            if (!(module is XRUIInputModule))
            {
                module.enabled = false;
            }
        }
    }
}
