using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    /// <summary>
    /// Very simple but flexible layout group
    /// Create a layout group that has a vertical group with rows that have a horizontal group that are filled out sequentially
    /// </summary>
    [RequireComponent(typeof(VerticalLayoutGroup))]
    public class ExpandingLayoutGroup : MonoBehaviour
    {
        /// <summary>
        /// Maximum number of elements along the y axis
        /// Negative numbers equate to infinite max
        /// </summary>
        public int maxRows = -1;

        /// <summary>
        /// Maximum number of elements along the x axis
        /// Negative numbers equate to infinite max
        /// </summary>
        public int maxColumns = -1;

        public Vector2 cellSize = Vector2.one;

        public Vector2 spacing = Vector2.one;

        [SerializeField] private ExpandingLayoutGroupRow row;

        public int MaxElements => maxRows < 0 || maxColumns < 0 ? int.MaxValue :
            maxRows == 0 || maxColumns == 0 ? 0 : 
            maxRows * maxColumns;

        private VerticalLayoutGroup verticalLayoutGroup;
        private List<ExpandingLayoutGroupRow> rowList = new List<ExpandingLayoutGroupRow>();

        private (int rowNumber, int elementNumber) latestElementIndex = (0, 0);

        private void Awake()
        {
            verticalLayoutGroup = GetComponent<VerticalLayoutGroup>();
            verticalLayoutGroup.childAlignment = TextAnchor.MiddleLeft;
        }

        /// <summary>
        /// Must be called to set up proper information.
        /// </summary>
        /// <param name="maxRows">Maximum number of elements along the y axis (Negative values cause infinite max).</param>
        /// <param name="maxColumns">Maximum number of elements along the x axis (Negative values cause infinite max).</param>
        /// <param name="cellSize">The size of each element</param>
        /// <param name="spacing">The space between cells</param>
        public void Initialize(int maxRows, int maxColumns, Vector2 cellSize, Vector2 spacing)
        {
            this.maxRows = maxRows;
            this.maxColumns = maxColumns;
            this.cellSize = cellSize;
            this.spacing = spacing;

            verticalLayoutGroup.spacing = spacing.y;
            verticalLayoutGroup.childControlHeight = false;
            verticalLayoutGroup.childControlWidth = true;
            verticalLayoutGroup.childScaleWidth = true;
        }

        /// <summary>
        /// Clears stored settings and rows. Useful if this needs to be reconfigured for a new element
        /// </summary>
        public void ClearItemsAndSettings()
        {
            maxRows = -1;
            maxColumns = -1;
            cellSize = default;
            spacing = default;
            ClearItems();
        }

        /// <summary>
        /// Clears items in object
        /// </summary>
        public void ClearItems()
        {
            foreach (var row in rowList)
            {
                Destroy(row.gameObject);
            }
            rowList.Clear();
            latestElementIndex = (0, 0);
        }

        /// <summary>
        /// Try to add an element to the layout group
        /// </summary>
        /// <param name="element">A RectTransform to add</param>
        /// <returns>True if it was successfully added. False if the layout group could not fit anymore elements</returns>
        public bool TryAddElement(RectTransform element)
        {
            // If no rows, add the first
            if (rowList.Count == 0)
            {
                AddRow();
            }

            var currentRow = rowList[rowList.Count - 1];

            // If the current row does not have the capacity for another element, add a row and then continue
            return currentRow.TryAdd(element, cellSize) || (TryAddRow() && TryAddElement(element));
        }

        private bool TryAddRow()
        {
            if (maxRows <= 0)
            {
                AddRow();
                return true;
            }
            else if (rowList.Count + 1 > maxRows)
            {
                return false;
            }
            else
            {
                AddRow();
                return true;
            }
        }

        private void AddRow()
        {
            var newRow = Instantiate(row);
            newRow.InitializeRow(latestElementIndex.rowNumber, maxColumns, spacing.x, verticalLayoutGroup.transform);
            latestElementIndex = (latestElementIndex.rowNumber + 1, 0);
            rowList.Add(newRow);
        }
    }
}

/// <summary>
/// Custom Editor
/// </summary>
#if UNITY_EDITOR
namespace UI
{
    using UnityEditor;

    [CustomEditor(typeof(ExpandingLayoutGroup))]
    public class ExpandingLayoutGroupEditor : CustomBaseEditor<ExpandingLayoutGroup>
    {

        public override void OnInspectorGUI()
        {
            DrawHeader($"Expanding Layout Group");

            BeginVerticalIndentedBox();
            target.maxRows = EditorGUILayout.IntField(
                new GUIContent("Max Rows (negatives are infinite)",
                "Negative values are infinite. 0 means none and positive values are a hard limit"),
                target.maxRows);
            target.maxColumns = EditorGUILayout.IntField(
                new GUIContent("Max Columns per row (negatives are infinite)",
                "Negative values are infinite. 0 means none and positive values are a hard limit"),
                target.maxColumns);
            target.cellSize = EditorGUILayout.Vector2Field(
                new GUIContent("Cell Size", "What size each element will use"),
                target.cellSize);
            target.spacing = EditorGUILayout.Vector2Field(
                new GUIContent("Spacing", "Spacing in between elements both for horizontal and vertical gropus"),
                target.spacing);
            EndVerticalIndentedBox();

            SetDirtyIfChanged();
        }
    }
}
#endif
