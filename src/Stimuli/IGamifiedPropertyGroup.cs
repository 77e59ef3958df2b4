using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// The game settings of a gamified stage; each game's bootstrapper casts it to its own type.
    /// </summary>
    public interface IGamifiedPropertyGroup : IPropertyGroup
    {
    }
}
