using BGC.Parameters;
using Stimuli;

namespace SOM.Game
{
    /// <summary>
    /// The game settings of a SOM stage.
    /// </summary>
    [PropertyChoiceTitle("SOM Game Properties", "SOMGameProperties")]
    public class SOMGameProperties : CommonPropertyGroup, IGamifiedPropertyGroup
    {
    }
}
