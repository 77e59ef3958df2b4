/*
 * The Recollect game's stages. Their game scene runs their controllers; none ships with the
 * program, so the controllers run the tasks as Recollect Span's and Core N-Back's do. Their game
 * settings share how many remedial rounds a tutorial allows, whether the stage is a tutorial
 * (which shows no progression feedback), and the game's sounds, one bundle for every stage.
 */
using BGC.Parameters;
using CoreNBack;
using Downloadable;
using RecollectSpan;
using Stimuli;

namespace RecollectGamifiedTask
{
    public class RecollectSpanGamifiedTaskController : RecollectSpanTaskController
    {
    }

    public class RecollectNBackGamifiedTaskController : CoreNBackTaskController
    {
    }

    [IntFieldDisplay("TutorialRemedialLimit", "Tutorial Remedial Limit", 2, 0, int.MaxValue)]
    [BoolDisplay("IsTutorial", "Is Tutorial", false)]
    public abstract class RecollectCommonGameProperties : CommonPropertyGroup, IGamifiedPropertyGroup
    {
        public static DownloadableAssetBundle staticSoundBundle = new DownloadableAssetBundle();

        [DisplayInputField("TutorialRemedialLimit")] public int TutorialRemedialLimit { get; set; }
        [DisplayInputField("IsTutorial")] public bool IsTutorial { get; set; }
    }

    [PropertyChoiceTitle("Recollect Span Game Properties", "RecollectSpanGameProperties")]
    public class RecollectSpanGameProperties : RecollectCommonGameProperties
    {
    }

    [PropertyChoiceTitle("Recollect NBack Game Properties", "RecollectNBackGameProperties")]
    public class RecollectNBackGameProperties : RecollectCommonGameProperties
    {
    }
}
