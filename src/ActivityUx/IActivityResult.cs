/*
 * Contract for a result that carries its Activity and lets callers replace it.
 */
namespace ActivityUx
{
	public interface IActivityResult
	{
		Activity activity
		{
			get;
			set;
		}
	}
}
