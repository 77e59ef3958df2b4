/*
 * View elements type that adds nothing to SquaredTaskViewElements.
 */
using UnityEngine;
using TaskPattern;
using JALVOTIA;

namespace VelveTor
{
    public class VelveTorTaskViewElements : SquaredTaskViewElements
    {
    }
}
