/*
 * Declares an empty interface that requires no members of its implementers.
 */
namespace CoreTP
{
	public interface ICoreTroActivityViewConfig
	{
	}
}
