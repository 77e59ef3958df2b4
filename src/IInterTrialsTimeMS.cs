/*
 * A titled property group with no members of its own, for the time between trials.
 */
using BGC.Parameters;

[PropertyGroupTitle("Inter Trials Time MS")]
[PropertyGroupInfo("Amount of time between one trial and the next")]
public interface IInterTrialsTimeMS : IPropertyGroup
{
}
