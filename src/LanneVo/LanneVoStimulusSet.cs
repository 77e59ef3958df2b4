/*
 * The task's stimulus images, named as the data file's left and right stimuli name them. The
 * build compiles this file into the new Simon task too.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LanneVo
{
    public class LanneVoStimulusSet : ScriptableObject
    {
        public List<Sprite> stimuli = new List<Sprite>();

        /// <summary>
        /// The image of that name, or null, for an empty side, when there is none.
        /// </summary>
        public Sprite GetStimulus(string stimulusName)
        {
            return stimuli.Find(sprite => sprite.name == stimulusName);
        }
    }
}
