/// <summary>
/// Classifies an object as a target, a distractor, or none.
/// </summary>
public enum ObjectType
{ 
    Target,
    Distractor,
    None
}
