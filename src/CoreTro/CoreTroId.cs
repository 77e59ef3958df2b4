using UnityEngine;
using UnityEngine.UI;
using PspResources;
using BGC.IO;
using LightJsonExtension;
using BGC.Study;
using BGC.Study.Config;
using LightJson;
using BGC.Timing.Utility;
using Cysharp.Threading.Tasks;

#pragma warning disable 0414, CS4014

namespace CoreTro
{
	public enum CoreTroId
	{
		/// <summary>
		/// None is pinned to 0, so an unset CoreTroId field reads as None. Each later member is one
		/// more than the member before it, so inserting or reordering members renumbers every
		/// member after the change.
		/// </summary>
		None = 0,
		adhd_generic_splash_1,
		adhd_generic_splash_2,
		adhd_generic_splash_3,
		adhd_intro_nback_1,
		adhd_intro_nback_2,
    generic_big_image,
    generic_splash_1,
    generic_splash_2,
    generic_splash_3,
    intro_cancellation,
    intro_cancellation_letter,
    intro_corsi,
    intro_flanker,
    intro_gilt,
    intro_knowledge_builder,
    intro_letter_number,
    intro_match_to_sample,
    intro_mental_rotation,
    intro_mill_hill,
    intro_mot,
    intro_nback,
    intro_paper_foldlng,
    intro_paper_folding_feedback,
    intro_rapm,
    intro_rule_switch,
    intro_rule_switch_color_shape,
    intro_rule_switch_letter_number,
    intro_shipley,
    intro_ucmrt,
    intro_ufov,
	}
}
