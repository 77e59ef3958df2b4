namespace CoreTP
{
	/// <summary>
	/// Marks the scene elements of the Core views.
	/// </summary>
	public interface ICoreViewElements
	{
	}
}
