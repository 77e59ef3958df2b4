/*
 * Scotoma property group: an enable flag, width, height, and a color given both as a string and as
 * a Color.
 */
using BGC.Parameters;
using UnityEngine;

public interface IXRPsysScotomaProperties : IPropertyGroup
{
    bool UseScotoma { get; }

    double ScotomaWidth { get; }

    double ScotomaHeight { get; }

    string ColorString { get; }

    Color Color { get; }
}
