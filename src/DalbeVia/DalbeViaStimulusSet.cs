/*
 * The task's arrow images, one for each character that a stimulus or response string holds.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DalbeVia
{
    public class DalbeViaStimulusSet : ScriptableObject
    {
        public List<Sprite> arrows = new List<Sprite>();

        /// <summary>
        /// The image named after the character, or null when there is none.
        /// </summary>
        public Sprite GetArrow(string character)
        {
            return arrows.Find(sprite => sprite.name == character);
        }
    }
}
