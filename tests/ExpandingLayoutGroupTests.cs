/*
 * Builds the expanding layout group scene, gives its row a HorizontalLayoutGroup, steps the player
 * loop, clicks the add button eleven times and steps again. It then checks that the group has
 * filled two rows of five and made no third row, and that the second row's cells are not sized 250
 * by 250.
 */
using System.Linq;
using UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    [Collection("PlayerLoop")]
    public class ExpandingLayoutGroupTests
    {
        [Fact]
        public void ClicksFillTwoRowsOfFiveWithoutCellSizeAndTheEleventhButtonIsDestroyed()
        {
            PlayerLoop.Reset();
            ExpandingLayoutGroupTest scene = SceneObjects.Create<ExpandingLayoutGroupTest>();
            scene.GetComponentInChildren<ExpandingLayoutGroupRow>().gameObject.AddComponent<HorizontalLayoutGroup>();
            PlayerLoop.Step();
            Button add = scene.transform.Find("button").GetComponent<Button>();
            for (int i = 0; i < 11; i++)
            {
                add.OnPointerClick(new PointerEventData());
            }
            // The second step runs after all eleven clicks so the rows and the button count are
            // read only after the frame has dealt with them.
            PlayerLoop.Step();

            Transform group = scene.GetComponentInChildren<ExpandingLayoutGroup>().transform;
            Assert.Equal(5, group.Find("Row 0").childCount);
            Assert.Equal(5, group.Find("Row 1").childCount);
            Assert.Null(group.Find("Row 2"));
            Assert.Equal(12, Object.FindObjectsOfType<Button>().Length);
            // Only the second row is checked: its five cells must not carry a 250 by 250 size.
            Assert.All(group.Find("Row 1").Cast<RectTransform>(), t => Assert.NotEqual(new Vector2(250, 250), t.sizeDelta));
        }
    }
}
