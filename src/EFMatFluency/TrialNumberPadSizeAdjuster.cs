/*
 * Scales and places the equation area and the number pad side by side so both fit the current
 * screen. Apply must run its steps in order. First the pad is fitted to its share of the screen
 * width and capped by a maximum height. Then the equation is fitted to the remaining width.
 * Finally the positions are set from the logical widths that both steps stored. Sizes are measured
 * by projecting corner marker transforms through the camera into pixels.
 */
using UnityEngine;
using UnityEngine.UI;
using TaskPattern;

namespace EFMatFluency
{
    public class TrialNumberPadSizeAdjuster : MonoBehaviour, IDynamicScreenAdjustable
    {
        [SerializeField]
        private Transform _stimulusContainer;
        [SerializeField]
        private Transform _responseContainer;
        [SerializeField]
        private float maxHeight = 700;
        [SerializeField]
        private float gutterWidth = .1f;
        
        /// <summary>
        /// Fraction of the screen width given to the pad, from 0 to 1; the equation gets the rest.
        /// </summary>
        [SerializeField]
        private float percentWidthForResponse;

        /// <summary>
        /// The corner markers _sTL/_sBR and _rTL/_rBR bound the equation and the pad in world space
        /// and are projected to measure them on screen.
        /// </summary>
        [SerializeField]
        private Transform _sTL;

        [SerializeField]
        private Transform _sBR;

        [SerializeField]
        private Transform _rTL;

        [SerializeField]
        private Transform _rBR;

        [SerializeField]
        private Transform _sBox;
        [SerializeField]
        private Transform _rBox;
        /// <summary>
        /// Logical column widths in world units, computed from each box's first child scale and
        /// read by UpdatePositions.
        /// </summary>
        private float stimScale;
        private float responseScale;
        private float responseWidth;
        private float responseHeight;

        private float _screenWidth;
        private float _screenHeight;

        private Camera _camera;
        
        public void AdjustForScreenSize(float width, float height, Camera camera = null)
        {
            _screenWidth = width;
            _screenHeight = height;
            _camera = camera;
            Apply();
        }

        /// <summary>
        /// The screen size is recomputed from Screen and the camera's viewport rect, so the width
        /// and height passed to AdjustForScreenSize are replaced here; the camera must already be
        /// set.
        /// </summary>
        void UpdateResponseScale()
        {
            // adjusted dimensions
            _screenWidth = Screen.width * _camera.rect.width;
            _screenHeight = Screen.height * _camera.rect.height;
            
            // Figure out the number column scale given the left width and the on-screen response number column width
            
            // subtract the edge margin
            float widthAvailable = _screenWidth * percentWidthForResponse - minRightMargin;
            
            // Get the world width of the response column
            Vector3 respBoxTL = _camera.WorldToScreenPoint(_rTL.position);
            Vector3 respBoxBR = _camera.WorldToScreenPoint(_rBR.position);

            // Screen x grows rightward and y upward, so both differences are positive when the
            // markers sit at the top-left and bottom-right.
            responseWidth = (respBoxBR.x - respBoxTL.x);
            responseHeight = (respBoxTL.y - respBoxBR.y);
            
            // Example: a 2000 px wide screen with percentWidthForResponse 0.4 and minRightMargin
            // 50 leaves 750 px, and a pad measuring 500 px gives a scale of 1.5.
            float scale = widthAvailable / responseWidth;
            // calculate the screen dimensions of the object at scale 1
            responseWidth *= scale;
            responseHeight *= scale;

            // if this column is still too tall, change the scale
            if (responseHeight > maxHeight)
            {
                // Example: a pad measuring 600 px tall becomes 900 px at scale 1.5; with maxHeight
                // 700 the scale drops to 1.5 × 700 / 900 ≈ 1.17, so height limits the fit instead
                // of width.
                scale *= (maxHeight / responseHeight);

                responseWidth *= scale;
                responseHeight *= scale;
            }

            _rBox.localScale = new Vector3(scale, scale, scale);

            // get the scale of the inner column
            var child = _rBox.GetChild(0);

            // This is the logical scale of the column
            responseScale = child.localScale.x * _rBox.localScale.x;

            _responseContainer.localScale = new Vector3(scale, scale, scale);
        }

        void UpdateStimScale()
        {
            // Only the width left after the pad's share is used, which is 1200 px for 2000 px and
            // 0.4; no height cap applies to the equation.
            float widthAvailable = _screenWidth - _screenWidth * percentWidthForResponse;
            
            Vector3 stimBoxTL = _camera.WorldToScreenPoint(_sTL.position);
            Vector3 stimBoxBR = _camera.WorldToScreenPoint(_sBR.position);

            float stimWidth = (stimBoxBR.x - stimBoxTL.x);
            float stimHeight = (stimBoxTL.y - stimBoxBR.y);
            
            float scale = widthAvailable / stimWidth;
            // calculate the screen dimensions of the object at scale 1
            stimWidth *= scale;
            
            _sBox.localScale = new Vector3(scale, scale, scale);
            
            var child = _sBox.GetChild(0);
            // Logical width of the equation column in world units, read by UpdatePositions.
            stimScale = child.localScale.x * _sBox.localScale.x;

            _stimulusContainer.localScale = new Vector3(scale, scale, scale);
        }

        void UpdatePositions()
        {
            // find x movement to move it to the outer edge of the screen
            // Screen width = stim width + response width + gutter
            // total width = (stim scale * 1) + (resp scale * 1) + (gutter size)
            
            // first calculate the stim move amount
            float sMoveX = stimScale / 2f;
            float rMoveX = responseScale / 2f;

            // the 'diff' is used to determine the width that the widest column will extend
            // past the center of the screen. 'Diff' essentially is the margin on the far edge
            // of the screen.
            float diff = sMoveX - rMoveX;
            // Example: stimScale 4 and responseScale 2 give sMoveX 2, rMoveX 1 and diff 1; with
            // gutterWidth 0.1, the Right layout puts the equation at x -1.1 and the pad at x 2.1.
            if (keypadType == EFMatFluencyTaskConfig.KeypadType.Right)
            {
                _stimulusContainer.position = new Vector3((-sMoveX - gutterWidth) + diff, _sBox.position.y, _sBox.position.z);
                _responseContainer.position = new Vector3((rMoveX + gutterWidth) + diff, _rBox.position.y, _rBox.position.z);
            }
            else
            {
                // The other layout mirrors the same offsets so the pad sits left of the equation;
                // only x changes, and y and z are taken from the measuring boxes.
                _stimulusContainer.position = new Vector3((sMoveX + gutterWidth) - diff, _sBox.position.y, _sBox.position.z);
                _responseContainer.position = new Vector3(-(rMoveX + gutterWidth) - diff, _rBox.position.y, _rBox.position.z);
            }
        }

        /// <summary>
        /// Chooses which side the pad occupies; any value other than Right gives the mirrored
        /// layout.
        /// </summary>
        public EFMatFluencyTaskConfig.KeypadType keypadType = EFMatFluencyTaskConfig.KeypadType.Right;

        /// <summary>
        /// Pixels kept free at the screen edge beside the pad, subtracted from its available width.
        /// </summary>
        public float minRightMargin = 50;

        public void Apply()
        {
            // Order matters, because UpdatePositions reads stimScale and responseScale, which the
            // two scale steps write.
            UpdateResponseScale();
            UpdateStimScale();
            UpdatePositions();
        }
    }
}
