/*
 * Empty view configuration type implementing ICoreTroActivityViewConfig.
 */
namespace CoreTP
{
    public class CoreTroActivityViewConfig : ICoreTroActivityViewConfig
    {
    }
}
