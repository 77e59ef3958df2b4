/*
 * Max trials property group; GetMax limits the number of trials after one audio.
 */
using BGC.Parameters;

[PropertyGroupTitle("Max trials")]
[PropertyGroupInfo("Max number of trials presented after one audio")]
public interface IMaxSet : IPropertyGroup
{
    int GetMax();
}
