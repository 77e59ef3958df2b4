/*
 * Holds the engine that NumberLineController starts.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class NumberLineControllerViewElements : MonoBehaviour
{
    public NumberLineEngine tempTaskEngine = null;
}
