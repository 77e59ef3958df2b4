/*
 * Fits the row of response buttons to the screen height and moves an adjuster object sideways to a
 * fixed left edge. AdjustForScreenSize stores the screen size and camera, then runs
 * AdjustScreenAdjustables, which reads them, when a camera is given.
 */
using UnityEngine;
using TaskPattern;

namespace EFMatFluency
{
    public class TrialScreenSizeAdjuster : MonoBehaviour, IDynamicScreenAdjustable
    {
        [SerializeField]
        private float _itemWidth = 1.8f;
        [SerializeField]
        private float _itemHeight;

        [SerializeField] 
        private float _margin = .5f;

        [SerializeField] 
        private float _widthMargin = .25f;
        [SerializeField] 
        private Transform farRightResponseButton;        
        [SerializeField] 
        private Transform farLeftResponseButton;
        [SerializeField]
        private GameObject screenSizeAdjuster;

        private Camera cam;

        private float _width = 1f;
        private float _height = 1f;

        private float _oldWidth = 1f;
        private float _oldHeight = 1f;
        
        /// <summary>
        /// -1 marks that no left edge has been stored yet; a stored left of exactly -1 is treated
        /// the same way.
        /// </summary>
        private float _oldLeft = -1;
        public void AdjustForScreenSize(float width, float height, Camera camera = null)
        {
            _width = width;
            _height = height;
            cam = camera;
            if (cam != null)
            {
                AdjustScreenAdjustables();
            }
        }
        
        /// <summary>
        /// We are assuming a normal use case of 1920x1080 on a fullscreen Ipad landscape orientation
        /// As conditions change, we adjust the scene so that all elements fit well within our available space
        /// </summary>
        private void AdjustScreenAdjustables ()
        {
            // The scale is reset to 1 before measuring, so the world positions read below are not
            // affected by the previous fit.
            transform.localScale = new Vector3(1,1,1);

            var height = _itemHeight * .5f;
            var width = _itemWidth * .5f;
            
            var buttonPositionLeft = farLeftResponseButton.position;
            var fourtyScreen = screenSizeAdjuster.transform.position;
            // On the first run the adjuster's current x is the base; after that, the stored left
            // less _widthMargin is reused, so repeated runs land on the same position.
            if (_oldLeft != -1)
            {
                fourtyScreen.x = (_oldLeft - _widthMargin);
            }
            
            Debug.Log(fourtyScreen.x);
            fourtyScreen.x -= (width - _widthMargin) ;
            
            // The left button point is raised by half an item height plus margin and the right one
            // is lowered by the same amount, so the measured span includes padding.
            buttonPositionLeft.y += (height + _margin);
            
            
            
            var buttonPositionRight = farRightResponseButton.position;
            buttonPositionRight.y -= (height + _margin);
            
            var screenSpacePointLeft = cam.WorldToScreenPoint(buttonPositionLeft);
            var screenSpacePointRight = cam.WorldToScreenPoint(buttonPositionRight);

            // Example: _height 1080 with the padded points at screen y 900 and 300 gives a scale
            // of 1.8, which stretches the span to the full height.
            var yResult = (_height) / (screenSpacePointLeft.y - screenSpacePointRight.y);
            
            transform.localScale = new Vector3(yResult, yResult, yResult);
            
            Debug.Log($"Response container position: {screenSizeAdjuster.transform.position.x}");
            // Get the x pos of the 40% screen
            // We need to get the left x of that position after its scale on the camera has been updated
            var objPosX =  screenSizeAdjuster.transform.position.x - width - .25f;
            Debug.Log($"ObjPosX: {objPosX}");
            
            var leftEdge = objPosX - width;
            Debug.Log($"LeftEdge: {leftEdge}");
            // The intermediate values cancel, so the final x is fourtyScreen.x plus half the item
            // width. With _itemWidth 1.8, _widthMargin 0.25 and a first-run x of 2, fourtyScreen.x
            // is 1.35 and the result is 2.25; the next run starts from 2.25 and returns 2.25
            // again.
            objPosX += (fourtyScreen.x - leftEdge);
            
            Debug.Log($"Final objPosX: {objPosX}");
            // z is forced to 0, and y is taken from this object rather than from the adjuster.
            screenSizeAdjuster.transform.position = new Vector3(objPosX, transform.position.y, 0);
            
            _oldLeft = objPosX;
        }
        
    }
}
