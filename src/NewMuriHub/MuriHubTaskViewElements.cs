/*
 * Container the task view activates on present and hides on dismiss.
 */
using NewMuri.Core;
using UnityEngine;

namespace NewMuriHub
{
public class MuriHubTaskViewElements: CoreTaskViewElements
{
    public Transform container;
}
}
