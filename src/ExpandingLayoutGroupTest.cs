using UnityEngine;
using UI;
using UnityEngine.UI;

/// <summary>
/// Expanding Layout Group Test,
/// Hook up a button, some prefabs, and the expanding layout group to the fields and press start
/// Each click of the button adds a new button to the group; once the group is full, the new button is destroyed.
/// </summary>
public class ExpandingLayoutGroupTest : MonoBehaviour
{
    /// <summary>
    /// A button to add an element
    /// </summary>
    [SerializeField] private Button button;
    /// <summary>
    /// The object to spawn with the button
    /// </summary>
    [SerializeField] private Button buttonPrefabToAdd;
    /// <summary>
    /// The lovely expanding layout group
    /// </summary>
    [SerializeField] private ExpandingLayoutGroup expandingLayoutGroup;


    void Start()
    {
        button.onClick.AddListener(AddButton);

        // Two rows of five means ten buttons fit, and the eleventh click destroys its button.
        // Columns are limited, so rows do not apply the 250×250 cell size. The spacing is 50
        // between buttons and 50 between rows.
        expandingLayoutGroup.Initialize(2, 5, new Vector2(250, 250), new Vector2(50, 50));
    }

    private void AddButton()
    {
        // Instantiated without a parent. TryAddElement reparents it into a row on success.
        var instantiatedButton = Instantiate(buttonPrefabToAdd.GetComponent<RectTransform>());
        if (!expandingLayoutGroup.TryAddElement(instantiatedButton))
        {
            Destroy(instantiatedButton.gameObject);
        }
    }
}
