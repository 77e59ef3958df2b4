using BGC.Scripting;

namespace BGC.Parameters
{
    /// <summary>
    /// A property group run by a script of its own, which reads and declares variables of the
    /// battery's script context.
    /// </summary>
    public interface IBescriptedPropertyGroup : IPropertyGroup
    {
        /// <summary>
        /// Groups of higher priority are initialized and rectified first.
        /// </summary>
        int InitPriority { get; }

        void Initialize(GlobalRuntimeContext globalContext);

        /// <summary>
        /// Records the variables the script declares as satisfied, and those it reads as required.
        /// </summary>
        void UpdateStateVarRectifier(InputRectificationContainer rectifier);
    }
}
