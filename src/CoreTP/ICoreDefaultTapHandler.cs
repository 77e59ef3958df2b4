using System;

namespace CoreTP
{
	public interface ICoreDefaultTapHandler
	{
		/// <summary>
		/// The int argument is the arbitrary index that DefaultTap takes.
		/// </summary>
		Action<object, int> DefaultTapHandler { get; }

		/// <summary>
		/// Handles a default tap, base on the <see cref="DefaultTapHandler"/>.
		/// </summary>
		/// <param name="index">An arbitrary index. This may be specific to the system using the tap.</param>
		void DefaultTap(int index);

		/// <summary>
		/// Sets the behavior of a default tap.
		/// </summary>
		/// <param name="tapHandler">The behavior of the default tap.</param>
		void SetDefaultTapHandler(Action<object, int> tapHandler);
	}
}
