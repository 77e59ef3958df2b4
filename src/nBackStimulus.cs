/// <summary>
/// One stimulus of an n-back stream, as a presenter receives it whole.
/// </summary>
public class nBackStimulus
{
}
