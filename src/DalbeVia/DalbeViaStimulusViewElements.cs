/*
 * The stimulus of the flanker task: its row of arrows, an image for each, in order.
 */
using System.Collections.Generic;
using JALVOTIA.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DalbeVia
{
    public class DalbeViaStimulusViewElements : CoreStimulusViewElements
    {
        public Transform arrows;
    }

    public partial class DalbeViaStimulusView
    {
        partial void ShowStimulus(bool show)
        {
            ShowArrows(_elements.arrows, show ? _config.itemConfig.stimArrows : new List<Sprite>());
        }

        /// <summary>
        /// Puts the arrows in the row in place of those it held.
        /// </summary>
        public static void ShowArrows(Transform row, List<Sprite> arrows)
        {
            foreach (Transform arrow in row)
            {
                Object.Destroy(arrow.gameObject);
            }
            foreach (Sprite sprite in arrows)
            {
                Image image = new GameObject("arrow").AddComponent<Image>();
                image.sprite = sprite;
                image.transform.SetParent(row, false);
            }
        }
    }
}
