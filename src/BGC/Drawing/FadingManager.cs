using System.Collections.Generic;

namespace BGC.Drawing
{
    /// <summary>
    /// The fades under way: each update advances them all and drops those that have ended.
    /// </summary>
    public class FadingManager
    {
        private readonly List<FadingPath> paths = new List<FadingPath>();

        public void Add(FadingPath path) => paths.Add(path);

        public void Update() => paths.RemoveAll(path => path.Update());

        public void Clear() => paths.Clear();
    }
}
