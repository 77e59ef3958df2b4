using System;
using System.Collections.Generic;
using UnityEngine;
using BGC.Scripting;
using BGC.Parameters;
using System.Linq;
using BGC.Parameters.Exceptions;
using static ParameterPreprocessing;

using AllowsSequence = BGC.Parameters.AllowsSequence;
using BGC.Sound;
using BGC.Core;

public static class ParameterExtensions
{

    /// <summary>
    /// Extracts variables from the specified assessment's property group and updates the input rectification container.
    /// </summary>
    /// <param name="assessment">The property group representing the assessment.</param>
    /// <param name="rectifier">The input rectification container to update.</param>
    public static void ExtractVariables(this IPropertyGroup assessment, InputRectificationContainer rectifier)
    {
        // The order matters. This group's outputs first clear variables that earlier groups
        // required. Scripted groups then update, highest InitPriority first. Finally this group's
        // own inputs are added as still unsatisfied.
        RemoveSatisfiedOutputs(assessment, rectifier);

        // OrderByDescending is stable, so groups with equal priority keep their GetAll order.
        foreach (var instance in assessment.GetAll<IBescriptedPropertyGroup>().OrderByDescending(x => x.InitPriority))
        {
            instance.UpdateStateVarRectifier(rectifier);
        }

        AddUnsatisfiedInputs(assessment, rectifier);
    }

    /// <summary>
    /// Removes satisfied output variables from the rectifier.
    /// </summary>
    /// <param name="propertyGroup">The property group.</param>
    /// <param name="rectifier">The input rectification container.</param>
    static void RemoveSatisfiedOutputs(IPropertyGroup propertyGroup, InputRectificationContainer rectifier)
    {
        foreach (var output in propertyGroup.GetOutputKeyInfos())
        {
            // Outputs that nothing has required yet are ignored and never enter typeMapping.
            if (rectifier.unsatisfiedVariables.Contains(output.key))
            {
                // An output may satisfy a key only if it has the type already recorded for it.
                if (rectifier.typeMapping.ContainsKey(output.key) && rectifier.typeMapping[output.key].valueType != output.valueType)
                {
                    throw new KeyMismatchException(
                        output.key,
                        propertyGroup.GetGroupPath(),
                        output.valueType,
                        rectifier.typeMapping[output.key].valueType,
                        $"Key {output.key} of type {output.valueType.Name} mismatched existing key of type {rectifier.typeMapping[output.key].valueType.Name}"
                    );
                }

                rectifier.unsatisfiedVariables.Remove(output.key);
            }
        }
    }

    /// <summary>
    /// Adds unsatisfied input variables to the rectifier.
    /// </summary>
    /// <param name="propertyGroup">The property group.</param>
    /// <param name="rectifier">The input rectification container.</param>
    static void AddUnsatisfiedInputs(IPropertyGroup propertyGroup, InputRectificationContainer rectifier)
    {
        foreach (var input in propertyGroup.GetKeyInfos())
        {
            // Only an exactly empty key is rejected. A whitespace key passes.
            if (input.key == "")
            {
                throw new KeyEmptyException(propertyGroup.GetGroupPath(), $"Key of type {input.valueType.Name} was left empty.");
            }

            // The Contains check keeps a key from being added twice.
            if (!rectifier.unsatisfiedVariables.Contains(input.key))
            {
                rectifier.unsatisfiedVariables.Add(input.key);
            }

            // is this already in the typeMapping?
            if (rectifier.typeMapping.ContainsKey(input.key))
            {
                if (input.valueType != rectifier.typeMapping[input.key].valueType)
                {
                    throw new KeyMismatchException(
                        input.key,
                        propertyGroup.GetGroupPath(),
                        input.valueType,
                        rectifier.typeMapping[input.key].valueType,
                        $"Key {input.key} of type {input.valueType.Name} mismatched existing key of type {rectifier.typeMapping[input.key].valueType.Name}"
                    );
                }
            }
            else
            {
                // The first input to declare a key fixes its type, and later inputs and outputs
                // must match it.
                rectifier.typeMapping.Add(input.key, input);
            }
        }
    }
}
