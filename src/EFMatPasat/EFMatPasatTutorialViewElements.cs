/*
 * Elements for the PASAT tutorial view, adding nothing to the EFMat tutorial elements; the view
 * reads their container.
 */
using UnityEngine;
using ZENTANOR;
using EFMat;

namespace EFMatPasat
{
    public class EFMatPasatTutorialViewElements : EFMatTutorialViewElements
    {
    }
}
