/*
 * A task view variant that keeps the base view's presentation and adds a camera config.
 * AdjustCameraTransform moves a root object named Camera to the configured position and rotation,
 * and does nothing if no such object is found.
 */
using TaskPattern;
using UnityEngine;

namespace EFMatFluency
{
    public class EFMatFluencyTaskOnlyView : EFMatFluencyTaskView
    {
        private EFMatFluencyTaskViewElements _elements => Elements as EFMatFluencyTaskViewElements;
        private EFMatFluencyTaskOnlyViewConfig _config => Config as EFMatFluencyTaskOnlyViewConfig;

        protected override bool DoPresent()
        {
            AdjustCameraTransform();
            return base.DoPresent();
        }

        private void AdjustCameraTransform()
        {
            GameObject camgo = GameObject.Find("/Camera");
            if (camgo == null)
            {
                return;
            }

            Debug.Log(string.Format("camgo: {0}\n", camgo));
            camgo.transform.position = _config.cameraPostion;
            camgo.transform.eulerAngles = _config.cameraRotation;
        }
    }

    public class EFMatFluencyTaskOnlyViewConfig : EFMatFluencyTaskViewConfig
    {
        /// <summary>
        /// Used as the camera's world position. Rotation is given in Euler angles and defaults to
        /// zero.
        /// </summary>
        public Vector3 cameraPostion;
        public Vector3 cameraRotation = Vector3.zero;
    }
}
