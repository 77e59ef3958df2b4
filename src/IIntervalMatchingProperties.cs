/*
 * Property group that supplies the interval matching visuals settings.
 */
using BGC.Parameters;

public interface IIntervalMatchingProperties : IPropertyGroup
{
	BGC.Parameters.Visuals.IIntervalMatchingVisuals IntervalMatchingVisuals { get; }
}
