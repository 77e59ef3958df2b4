using System.Collections.Generic;
using UnityEngine;

namespace BGC.Drawing
{
    /// <summary>
    /// Recolours a drawn path from one colour to another over a number of milliseconds, from its
    /// creation on, each time it is updated.
    /// </summary>
    public class FadingPath
    {
        private readonly DrawingImageClient client;
        private readonly List<Vector2Int> path;
        private readonly Color from;
        private readonly Color to;
        private readonly long milliseconds;
        private readonly float startTime = Time.time;

        public FadingPath(DrawingImageClient client, List<Vector2Int> path, Color from, Color to, long milliseconds)
        {
            this.client = client;
            this.path = path;
            this.from = from;
            this.to = to;
            this.milliseconds = milliseconds;
        }

        /// <summary>Paints the path in its colour of the moment; true once it has reached the last.</summary>
        public bool Update()
        {
            float progress = milliseconds <= 0 ? 1f : Mathf.Clamp01((Time.time - startTime) * 1000f / milliseconds);
            client.DrawPath(path, Color.Lerp(from, to, progress));
            return progress >= 1f;
        }
    }
}
