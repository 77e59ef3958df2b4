/*
 * Button elements for one answer choice; no members are added to the base elements.
 */
using NewMuri.Core;
using TaskPattern;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace NewMuriHub
{
public class MuriHubResponseItemViewElements : GeneralTaskResponseViewElements
{
}
}
