/*
 * Responder output that adds the tapped side: 0 for response A, 1 for B, and -1 after a
 * no-response timeout.
 */
using EFMat;
using EFMatComparison;

namespace EFMatMagnitude
{
    public class EFMatMagnitudeResponderOutput : EFMatComparisonResponderOutput
    {
        public int tappedIndex;
    }
}
