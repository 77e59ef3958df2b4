/*
 * Renders the static rule-switch mock trial used in the tutorial: one stimulus image with a text
 * cue label and two response buttons. All sprites and colors come from the congruency stimulus set
 * in the view elements, where the A/B flag picks the first or second shape or color. The tutorial
 * activity view calls the public Show methods as sequence events arrive and calls ResetPresses
 * after each event. ShowDefaultTrial picks the initial layout from the config's mockTrialType.
 * Only the Continue button gets a listener here.
 */
using EFMat;
using EFMatCongruency;
using UnityEngine;
using UnityEngine.UI;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchMockTrialView : EFMatMockTrialView
    {
        /// <summary>
        /// Subtracted from each RGB channel when a response is shown as pressed (see ImageColor).
        /// </summary>
        private float _darkenAmount = 0.65f;

        private EFMatRuleSwitchMockTrialViewElements _elements
        {
            get
            {
                return Elements as EFMatRuleSwitchMockTrialViewElements;
            }
        }

        private EFMatRuleSwitchMockTrialViewConfig _config
        {
            get
            {
                return Config as EFMatRuleSwitchMockTrialViewConfig;
            }
        }

        protected override bool DoPresent()
        {
            base.DoPresent();
            ShowDefaultTrial();
            return false;
        }

        protected override void AddListeners()
        {
            if (ContinueButton == null)
            {
                return;
            }

            RemoveListeners();
            ContinueButton.onClick.AddListener(TappedContinue);
        }

        public override void ShowDefaultTrial()
        {
			Debug.Log($"++++ ShowDefaultTrial -  config: {_config}, Config: {Config}\n");
			// Without a rule-switch config (none set, or a config of another type), the mixed
			// layout is used, the same as the switch's default case.
			if(_config == null){
				ShowMockMixed(); //always show mix by default since stims are unknown
				SetResponses();
				return;
			}
			Debug.Log($"++++ ShowDefaultTrial -  _config.mockTrialType: {_config.mockTrialType}\n");
            // Colors and Shapes both use the first color, with labels "Color" and "Shape"; Mixed
            // uses the second color with the label "Shape".
            switch(_config.mockTrialType)
            {
            case EFMatRuleSwitchMockTrialViewConfig.MockTrialType.Colors:
                ShowMockColors();
                break;
            case EFMatRuleSwitchMockTrialViewConfig.MockTrialType.Shapes:
                ShowMockShapes();
                break;
            case EFMatRuleSwitchMockTrialViewConfig.MockTrialType.Mixed:
                ShowMockMixed();
                break;
            default:
                ShowMockMixed(); //always show mix by default since stims are unknown
                break;
            }
            // Response buttons are reapplied on every path, so their sprites and base colors are
            // set whichever layout was chosen.
            SetResponses();
        }

        public void ShowMockColors()
        {
            _elements.stimulusViewElements.stimViewElements.image.sprite = Circle();
            _elements.stimulusViewElements.stimViewElements.image.color = ColorA();
            _elements.stimulusViewElements.stimViewElements.label.color = Color.white;
            _elements.stimulusViewElements.stimViewElements.label.text = "Color";
        }

		public void ShowMockShapes()
        {
            _elements.stimulusViewElements.stimViewElements.image.sprite = Circle();
            _elements.stimulusViewElements.stimViewElements.image.color = ColorA();
            _elements.stimulusViewElements.stimViewElements.label.color = Color.white;
            _elements.stimulusViewElements.stimViewElements.label.text = "Shape";
		}

		public void ShowMockMixed()
        {
            _elements.stimulusViewElements.stimViewElements.image.sprite = Circle();
            _elements.stimulusViewElements.stimViewElements.image.color = ColorB();
            _elements.stimulusViewElements.stimViewElements.label.color = Color.white;
            _elements.stimulusViewElements.stimViewElements.label.text = "Shape";
        }

        /// <summary>
        /// The darkened button marks the press; it stays until ResetPresses or SetResponses
        /// restores its base color.
        /// </summary>
        public void ShowPressRight()
        {
            ImageColor(_elements.responseViewElements.responseB.image, ColorB(), true);
        }

        public void ShowPressLeft()
        {
            ImageColor(_elements.responseViewElements.responseA.image, ColorA(), true);
        }

        /// <summary>
        /// ShowStims1 and ShowStims2 differ only in the cue label; each also reapplies the response
        /// buttons.
        /// </summary>
        public void ShowStims1()
        {
            _elements.stimulusViewElements.stimViewElements.image.sprite = Circle();
            _elements.stimulusViewElements.stimViewElements.image.color = ColorA();
            _elements.stimulusViewElements.stimViewElements.label.color = Color.white;
            _elements.stimulusViewElements.stimViewElements.label.text = "Shape";
            SetResponses();
        }

        public void ShowStims2()
        {
            _elements.stimulusViewElements.stimViewElements.image.sprite = Circle();
            _elements.stimulusViewElements.stimViewElements.image.color = ColorA();
            _elements.stimulusViewElements.stimViewElements.label.color = Color.white;
            _elements.stimulusViewElements.stimViewElements.label.text = "Color";
            SetResponses();
        }

        public void HighlightTarget()
        {
            // Only the label changes, so the stimulus image and buttons keep their current state.
            _elements.stimulusViewElements.stimViewElements.label.color = Color.green;
        }

        public void ResetPresses()
        {
            ImageColor(_elements.responseViewElements.responseA.image, ColorA());
            ImageColor(_elements.responseViewElements.responseB.image, ColorB());
        }

        /// <summary>
        /// Button A is a square in the first color and button B is a circle in the second color.
        /// </summary>
        private void SetResponses()
        {
            _elements.responseViewElements.responseA.image.sprite = Square();
            _elements.responseViewElements.responseA.image.color = ColorA();
            _elements.responseViewElements.responseB.image.sprite = Circle();
            _elements.responseViewElements.responseB.image.color = ColorB();
        }

        private Sprite Circle()
        {
            return Shape(true);
        }

        private Sprite Square()
        {
            return Shape(false);
        }

        /// <summary>
        /// isA true gives the circle and false gives the square; the stimulus set item is expected
        /// to be a sprite item.
        /// </summary>
        private Sprite Shape(bool isA)
        {
            EFMatCongruencyStimulusSetItemSprite item = _elements.stimulusSet.GetShape(isA) as EFMatCongruencyStimulusSetItemSprite;
            return item.sprite;
        }

        /// <summary>
        /// ColorA and ColorB read the first and second color from the stimulus set.
        /// </summary>
        private Color ColorA()
        {
            IEFMatCongruencyStimulusSetItemColor item = _elements.stimulusSet.GetColor(true) as IEFMatCongruencyStimulusSetItemColor;
            return item.color;
        }

        private Color ColorB()
        {
            IEFMatCongruencyStimulusSetItemColor item = _elements.stimulusSet.GetColor(false) as IEFMatCongruencyStimulusSetItemColor;
            return item.color;
        }

        public void ImageColor(Image image, Color baseColor, bool selected = false)
        {
            Color color = baseColor;
            // The three-argument Color constructor sets alpha to 1. For white (1,1,1), a selected
            // button gets (0.35,0.35,0.35); an unselected one keeps baseColor unchanged, including
            // its alpha.
            Color highlightColor = selected ? new Color(color.r - _darkenAmount, color.g - _darkenAmount, color.b - _darkenAmount) : color;

            image.color = highlightColor;
        }
    }
}
