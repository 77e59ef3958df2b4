/*
 * Receives a string message and optional parameters from a sender Transform.
 */
using UnityEngine;

namespace CoreStyle
{
    public interface ICoreMessageReceiver
    {
        void ReceiveMessage(Transform sender, string message, string messageParams = null);
    }
}
