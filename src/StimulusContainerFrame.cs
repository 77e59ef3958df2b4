using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Container frame holding a stimulus' title, instructions, graphic and replay button.
/// It remembers its home position so it can be moved back after being moved.
/// </summary>
public class StimulusContainerFrame : MonoBehaviour
{
    // Serialized Fields =========================

    /// <summary>
    /// The UI text to display the stimulus' name.
    /// </summary>
    [SerializeField] public Text title;

    /// <summary>
    /// The UI text to display the stimulus' instructions.
    /// </summary>
    [SerializeField] public Text body;

    /// <summary>
    /// The UI image to display the stimulus' graphic.
    /// </summary>
    [SerializeField] public Image background;

    /// <summary>
    /// The UI button for replaying the stimulus.
    /// </summary>
    [SerializeField] public Button replayButton;

    // ===========================================


    // Instance Fields ===========================

    /// <summary>
    /// The position the stimulus should return to after being moved.
    /// </summary>
    private Vector3 homeLocation;

    // ===========================================


    // Methods ===================================

    /// <summary>
    /// <see cref="MonoBehaviour"/>
    /// Used to initialize the object.
    /// </summary>
    private void Awake()
    {
        // The home is the position at Awake; any later move needs UpdateHomeLocation to become the
        // new home.
        UpdateHomeLocation();
    }

    /// <summary>
    /// Updates the home location to reflect the stimulus' current position.
    /// Called after the position has been changed, e.g. before being shown.
    /// </summary>
    public void UpdateHomeLocation()
    {
        // Stored as a local position, so the home moves along with the parent.
        homeLocation = transform.localPosition;
    }

    /// <summary>
    /// Lets external objects move the stimulus back to its home position.
    /// </summary>
    public void MoveHome()
    {
        // Uses local coordinates, so this returns to the stored offset within the current parent.
        transform.localPosition = homeLocation;
    }

    /// <summary>
    /// Gets the home location.
    /// </summary>
    /// <returns>The stimulus' home position.</returns>
    public Vector3 GetHome()
    {
        return homeLocation;
    }

    // ===========================================
}
