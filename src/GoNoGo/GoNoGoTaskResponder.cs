/*
 * Builds the responder output from a view that implements IGoNoGoResponseSource, copying both the
 * collectible and the navigation response into it after the base fields are filled.
 */
using TaskPattern;
using BGC.Debugging;
using UnityEngine.InputSystem.Utilities;
using UnityEngine;

namespace GoNoGo
{
    public class GoNoGoTaskResponder : GeneralTaskResponder
    {
        private GoNoGoTaskResponderConfig _config => Config as GoNoGoTaskResponderConfig;

        /// <summary>
        /// The responder never times out on its own.
        /// </summary>
        protected override bool CanTimeout() => false;

        protected override ITaskResponderOutput ConstructOutput(ITaskView sender)
        {
            // This is a direct cast, so a sender that does not implement IGoNoGoResponseSource
            // throws InvalidCastException.
            IGoNoGoResponseSource view = (IGoNoGoResponseSource)sender;

            GoNoGoTaskResponderOutput output = this.ConstructBaseOutput<GoNoGoTaskResponderOutput>(sender);
            output.CollectibleResponse = view.GetCollectibleResponse();
            output.NavResponse = view.GetNavResponse();
            return output;
        }
    }

    #region ResponderConfig
    public class GoNoGoTaskResponderConfig : GeneralTaskResponderConfig
    {
    }
    #endregion

    #region ResponderOutput
    public class GoNoGoTaskResponderOutput : GeneralTaskResponderOutput
    {
        public GoNoGoCollectibleResponse CollectibleResponse { get; set; }
        public GoNoGoNavResponse NavResponse { get; set; }
    }
    #endregion
}
