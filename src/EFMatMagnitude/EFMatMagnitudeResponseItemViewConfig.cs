/*
 * An empty view config for the response item view that carries no settings.
 */
using TaskPattern;
using UnityEngine;
namespace EFMatMagnitude
{
    public class EFMatMagnitudeResponseItemViewConfig : ITaskViewConfig
    {
    }
}
