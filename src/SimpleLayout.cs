using System.Collections.Generic;
using UnityEngine;

public class SimpleLayout : MonoBehaviour
{
    /// <summary>
    /// A list of Transforms to be used for the layout process. If this is empty or null, layout will not be run.
    /// </summary>
    public List<Transform> transforms;

    /// <summary>
    /// The amount that we want to keep between each item
    /// </summary>
    public float spacing;
    /// <summary>
    /// Actually go through and arrange the positions of the children
    /// </summary>
    public virtual void Layout()
    {
        // Exit early on null or empty lists
        if (transforms == null)
            return;
        if (transforms.Count < 1)
            return;

        // Inactive items are skipped, so the rest close up without gaps. activeSelf ignores the
        // state of parent objects.
        var activeItems = GetActiveItems(transforms);

        // Centres n items at spacing s around zero, starting at -(n*s)/2 + s/2. Three items at
        // spacing 100 land at -100, 0 and 100.
        float currentPosition = -(activeItems.Count * spacing) / 2f; // Get to the start coord
        currentPosition += spacing / 2f; // Account for default central alignment
        // Go through all the items and lay them out
        for (var i = 0; i < activeItems.Count; i++)
        {
            float newPos = currentPosition + i * spacing;
            // Only x changes; y and z are kept.
            activeItems[i].transform.localPosition = new Vector3(newPos, activeItems[i].transform.localPosition.y, activeItems[i].transform.localPosition.z);
        }
    }

    protected List<Transform> GetActiveItems(List<Transform> items)
    {
        List<Transform> result = new List<Transform>();

        foreach (Transform t in items)
        {
            if (t.gameObject.activeSelf)
                result.Add(t);
        }

        return result;
    }

    protected void OnDrawGizmosSelected()
    {
        // Runs the layout in the editor while the object is selected, so positions update without
        // entering play mode.
        Layout();
    }
}
