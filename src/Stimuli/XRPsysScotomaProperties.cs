/*
 * The simulated scotoma of a VR vision stage: none, or a patch of the given size (in degrees of
 * visual angle) and colour (an HTML colour, such as #000000) over the view.
 */
using System;
using BGC.Parameters;
using UnityEngine;

namespace Stimuli
{
    [PropertyChoiceTitle("No Scotoma", "NoScotoma")]
    public class XRPsysNoScotomaProperties : CommonPropertyGroup, IXRPsysScotomaProperties
    {
        public bool UseScotoma => false;
        public double ScotomaWidth => 0;
        public double ScotomaHeight => 0;
        public string ColorString => "";
        public Color Color => Color.clear;
    }

    [PropertyChoiceTitle("Scotoma", "Scotoma")]
    [DoubleFieldDisplay("ScotomaWidth", "Scotoma Width (in Visual Angles)", 0, 0, Double.MaxValue, "degrees")]
    [DoubleFieldDisplay("ScotomaHeight", "Scotoma Height (in Visual Angles)", 0, 0, Double.MaxValue, "degrees")]
    [StringFieldDisplay("ScotomaColor", "Scotoma Color", "#000000")]
    public class XRPSysScotomaProperties : CommonPropertyGroup, IXRPsysScotomaProperties
    {
        public bool UseScotoma => true;
        [DisplayInputField("ScotomaWidth")]
        public double ScotomaWidth { get; set; }
        [DisplayInputField("ScotomaHeight")]
        public double ScotomaHeight { get; set; }
        [DisplayInputField("ScotomaColor")]
        public string ColorString { get; set; }

        /// <summary>
        /// The colour that ColorString names; black when it names none.
        /// </summary>
        public Color Color => ColorUtility.TryParseHtmlString(ColorString, out Color color) ? color : Color.black;
    }
}
