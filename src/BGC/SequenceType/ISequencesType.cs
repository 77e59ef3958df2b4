/*
 * Sequence Type property group exposing block orderings as a list of string lists, plus an
 * Initialize call; its info text says that custom comma-separated sequences replace the default
 * sequence for each length.
 */
using System.Collections.Generic;
using BGC.Parameters;

namespace BGC.SequenceType
{
    [PropertyGroupTitle("Sequence Type")]
    [PropertyGroupInfo(
        "Which sequence to use for the order in which blocks appear. " +
        "Blocks are ordered from lowest to highest. Blocks are 10, 11, and 12 are represented by ABC. " +
        "Custom sequences override the default ones. If no custom sequence is provided for a length, it will " +
        "use the default instead. Please write as a comma separated list.")]
    public interface ISequencesType : IPropertyGroup
    {
        List<List<string>> Sequences { get; }
        void Initialize();
    }
}
