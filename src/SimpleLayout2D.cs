using UnityEngine;

public class SimpleLayout2D : SimpleLayout
{
    public float horizontalOffset;
    public override void Layout()
    {
        // Exit early on null or empty lists
        if (transforms == null || transforms.Count < 1)
            return;

        var activeItems = GetActiveItems(transforms);

        float currentPosition = -(activeItems.Count * spacing) / 2f; // Get to the start coord
        currentPosition += spacing / 2f; // Account for default central alignment
        // Three items at spacing 100 with an offset of 20 land at -80, 20 and 120.
        currentPosition += horizontalOffset; // Shift the middle coordinates by some amount (to no break an otherwise well working system)
        // Go through all the items and lay them out
        for (var i = 0; i < activeItems.Count; i++)
        {
            float newPos = currentPosition + i * spacing;
            // Every item must be a RectTransform; the as cast gives null otherwise and the next
            // line throws.
            var rect = activeItems[i] as RectTransform;
            var pos = rect.anchoredPosition;
            pos.x = newPos;
            // Sets the anchored x, so positions are relative to each item's anchors.
            rect.anchoredPosition = pos;
        }
    }
}
