/// <summary>
/// A module as a library offers it: the name it is shown under and its type.
/// </summary>
public class ModuleInfo
{
    public readonly string name;
    public readonly ModuleType moduleType;

    public ModuleInfo(string name, ModuleType moduleType)
    {
        this.name = name;
        this.moduleType = moduleType;
    }
}
