/*
 * Adds no members or behavior to GeneralTaskTrial.
 */
using NewMuri.Core;
using TaskPattern;
using UnityEngine;

namespace Chegss
{
    public class ChegssTaskTrial : GeneralTaskTrial
    {
        
    }
}
