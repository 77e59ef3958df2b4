/*
 * The task's images: its shapes, each named after a stimulus item's shape, colour, orientation and
 * edge, and the response items' images, named as the trial file names them. The build compiles
 * this file into the new task too.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SelneZo
{
    public class SelneZoStimulusSet : ScriptableObject
    {
        public List<Sprite> shapes = new List<Sprite>();
        public List<Sprite> images = new List<Sprite>();

        /// <summary>
        /// The item's features that it names, joined by dashes: "circle-red-up-solid".
        /// </summary>
        public static string ShapeName(SelneZoStimulusItem item)
        {
            return string.Join("-", new[] { item.shapeName, item.colorName, item.orientationName, item.edgeName }
                .Where(feature => !string.IsNullOrEmpty(feature)));
        }

        /// <summary>
        /// The shape's image, or null when the set has none of its name.
        /// </summary>
        public Sprite GetShape(SelneZoStimulusItem item)
        {
            return shapes.Find(sprite => sprite.name == ShapeName(item));
        }

        public Sprite GetImage(string imageName)
        {
            return images.Find(sprite => sprite.name == imageName);
        }
    }
}
