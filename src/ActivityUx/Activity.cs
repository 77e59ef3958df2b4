namespace ActivityUx
{
	/// <summary>
	/// One activity of a flow; each result refers back to the activity it belongs to.
	/// </summary>
	public class Activity
	{
	}
}
