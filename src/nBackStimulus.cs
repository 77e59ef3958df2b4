using UnityEngine;

/// <summary>
/// One stimulus of an n-back stream, as a presenter receives it whole: its name, picture and
/// colour, and its sound (none where the stream is silent).
/// </summary>
public class nBackStimulus
{
    public string name;
    public Sprite sprite;
    public Color color = Color.white;
    public AudioClip audioClip;
}
