using BGC.Parameters;
using BGC.SequenceType;
 
namespace Stimuli
{
	//sequence
	[MultiLineStringFieldDisplay("CustomSequencesString", "Custom Sequences List", "12\n123\n1234\n12ABC")]
	class CustomRecollectSpanSequences : CustomCoreSpanSequencesType
	{ }
}
