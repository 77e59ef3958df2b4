using BGC.Scripting;
using CoreNBack;
using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component adds no behavior.
/// </summary>
public class CoreNBackDifficultyChanged : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
