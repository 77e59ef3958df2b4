/*
 * Two wrappers that let a stimulus-set item carry either a scene object or a sprite.
 */
using UnityEngine;

namespace EFMatFluency
{
    public class EFMatFluencyStimulusSetItemGameObject : IEFMatFluencyStimulusSetItem
    {
        public GameObject gameObject;
    }

    public class EFMatFluencyStimulusSetItemSprite : IEFMatFluencyStimulusSetItem
    {
        public Sprite sprite;
    }
}
