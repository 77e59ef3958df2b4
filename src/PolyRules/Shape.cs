using UnityEngine;
using UnityEngine.UI;

namespace PolyRules {
    /// <summary>
    /// Draws a shape: its image shows a blank placeholder named after the shape it stands for,
    /// tinted its inner colour and scaled by its size.
    /// </summary>
    public class Shape : MonoBehaviour {
        private static readonly Color[] Colors = { Color.red, Color.green, Color.blue, Color.yellow };
        private static readonly float[] SizeMultipliers = { 0.75f, 1f, 1.25f };

        public Image image;

        public void Build(ShapeBuildInstructions instructions) {
            image.sprite = new Sprite { name = instructions.ToString() };
            image.color = Colors[(int) instructions.innerColor];
            transform.localScale = Vector3.one * SizeMultipliers[(int) instructions.size];
        }
    }
}
