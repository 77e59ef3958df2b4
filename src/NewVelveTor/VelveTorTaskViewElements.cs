/*
 * Stroop-squared view elements that add nothing to SquaredTaskViewElements.
 */
using NewMuri;
using Toof;
using UnityEngine;

namespace NewVelveTor
{
    public class VelveTorTaskViewElements : SquaredTaskViewElements
    {
    }
}
