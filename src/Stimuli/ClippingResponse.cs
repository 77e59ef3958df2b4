/*
 * Two choices for handling clipping, ThrowError valued 0 and Ignore valued 1.
 */
namespace Stimuli
{
    public enum ClippingResponse
    {
        ThrowError,
        Ignore
    }
}
