/*
 * Holds a keyed list of sprites as a Unity asset and gives out one sprite at a time, by index,
 * wrapped as a stimulus-set item.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EFMatFluency
{
    [CreateAssetMenu(fileName = "EFMatFluency", menuName = "Assessment Assets/EFMat/EFMat Number Line Stimulus Set", order = 1)]
    public class EFMatFluencyStimulusSet : ScriptableObject
    {
        public string key;

        public List<Sprite> sprites;

        /// <summary>
        /// Returns null instead of throwing when the list is missing or the index is outside
        /// 0..Count-1. Each call creates a new wrapper.
        /// </summary>
        public IEFMatFluencyStimulusSetItem GetSprite(int index)
        {
            if (sprites == null)
                return null;
            if (index >= sprites.Count || index < 0)
                return null;

            return new EFMatFluencyStimulusSetItemSprite { sprite = sprites[index] };
        }
    }
}
