using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;

namespace BGC.SequenceType
{
    /// <summary>
    /// Sequences given one a line, each character an entry: "12ABC" gives 1, 2, A, B and C. A
    /// sequence given for a length takes the place of the drawn one.
    /// </summary>
    [MultiLineStringFieldDisplay("CustomSequencesString", "Custom Sequences List", "12\n123\n1234\n12ABC")]
    public class CustomCoreSpanSequencesType : CommonPropertyGroup, ISequencesType
    {
        [DisplayInputField("CustomSequencesString")]
        public string CustomSequencesString { get; set; }

        public List<List<string>> Sequences { get; private set; } = new List<List<string>>();

        public void Initialize()
        {
            Sequences = (CustomSequencesString ?? "").Split('\n').Select(line => line.Trim()).Where(line => line != "")
                .Select(line => line.Select(c => c.ToString()).ToList()).ToList();
        }
    }
}
