using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    /// <summary>
    /// The rows of an ExpandingLayoutGroup, incremented in order by number of elements added and filled out sequentially
    /// </summary>
    public class ExpandingLayoutGroupRow : MonoBehaviour
    {
        int rowNumber;
        private HorizontalLayoutGroup horizontalLayoutGroup;
        private List<RectTransform> rowRectTransforms;
        /// <summary>
        /// Negative and zero values mean no limit. A null limit also never fails the comparisons in
        /// TryAdd, so such a row accepts every element without resizing it.
        /// </summary>
        private int? maxColumnsInRow;

        /// <summary>
        /// Must be called before TryAdd, because it creates the element list and fetches the
        /// HorizontalLayoutGroup.
        /// </summary>
        public void InitializeRow(int rowNumber, int? maxColumnsInRow, float spacing, Transform parent)
        {
            gameObject.name = $"Row {rowNumber}";
            this.rowNumber = rowNumber;
            horizontalLayoutGroup = GetComponent<HorizontalLayoutGroup>();
            rowRectTransforms = new List<RectTransform>();
            this.maxColumnsInRow = maxColumnsInRow;
            gameObject.transform.SetParent(parent);
            // SetParent keeps world position by default, which can change the local scale, so the
            // scale is reset to one.
            gameObject.transform.localScale = Vector3.one;

            horizontalLayoutGroup.childAlignment = TextAnchor.MiddleCenter;
            horizontalLayoutGroup.spacing = spacing;
            horizontalLayoutGroup.childControlHeight = false;
            horizontalLayoutGroup.childControlWidth = false;
            horizontalLayoutGroup.childScaleWidth = true;
            horizontalLayoutGroup.childForceExpandWidth = false;
        }

        /// <summary>
        /// Try to add an element
        /// </summary>
        /// <param name="element">The element to get added</param>
        /// <param name="cellSize">The size of the cell, only used if the row has no column limit</param>
        /// <returns>True if an element was added</returns>
        public bool TryAdd(RectTransform element, Vector2 cellSize)
        {
            // Negatives and 0 are infinite
            if (maxColumnsInRow <= 0)
            {
                // Only rows with no column limit force sizeDelta to cellSize. Rows with a limit
                // keep each element's own size.
                rowRectTransforms.Add(element);
                element.transform.SetParent(horizontalLayoutGroup.transform);
                element.transform.localScale = Vector3.one;
                element.sizeDelta = cellSize;

                return true;
            }
            else if (rowRectTransforms.Count + 1 > maxColumnsInRow)
            {
                // The row is full. For example, with a limit of 5 the sixth element returns false,
                // and the group then starts a new row.
                return false;
            }
            else
            {
                rowRectTransforms.Add(element);
                element.transform.SetParent(horizontalLayoutGroup.transform);
                element.transform.localScale = Vector3.one;

                return true;
            }
        }
    }
}
