using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;

namespace GamifiedRunnerTask.Configuration
{
    /// <summary>
    /// The runner game's settings: its streaks of trials and its game options.
    /// </summary>
    [PropertyChoiceTitle("Runner Gamified Properties", "RunnerGamifiedPropertyGroup")]
    [IntFieldDisplay("Streaks", "Streaks", 0, 0, int.MaxValue)]
    [IntFieldDisplay("TrialsPerStreak", "Trials Per Streak", 1, 1, int.MaxValue)]
    public class RunnerGamifiedPropertyGroup : CommonPropertyGroup
    {
        [DisplayInputField("Streaks")]
        public int Streaks { get; set; }

        [DisplayInputField("TrialsPerStreak")]
        public int TrialsPerStreak { get; set; }

        public GamifiedOptionCollection GameOptionCollection { get; } = new GamifiedOptionCollection();
    }

    /// <summary>
    /// The options of a game, each of its own type.
    /// </summary>
    public class GamifiedOptionCollection : List<object>
    {
        /// <summary>
        /// The first option of that type; null when there is none.
        /// </summary>
        public T GetFirstOfType<T>() where T : class => this.OfType<T>().FirstOrDefault();
    }

    /// <summary>
    /// How the runner starts: its time limit in seconds (0 is none), its streaks (0 keeps none)
    /// and its speed.
    /// </summary>
    public class GamifiedOptionStartRunner
    {
        public float Timer { get; set; }
        public int Streaks { get; set; }
        public float Speed { get; set; } = 10f;
    }
}
