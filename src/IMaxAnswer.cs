/*
 * Max Answers property group; GetMax returns the limit on possible answers.
 */
using BGC.Parameters;

[PropertyGroupTitle("Max Answers")]
[PropertyGroupInfo("Max number of possible answers")]
public interface IMaxAnswer : IPropertyGroup
{
    int GetMax();
}
