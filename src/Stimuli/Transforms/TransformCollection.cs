using System.Collections.Generic;

namespace Stimuli.Transforms
{
    /// <summary>
    /// The transforms of a stimulus's sound, in the order they apply.
    /// </summary>
    public class TransformCollection
    {
        public List<TransformBase> Transforms { get; set; }
    }

    /// <summary>
    /// A transform of a stimulus's sound.
    /// </summary>
    public abstract class TransformBase
    {
    }
}
