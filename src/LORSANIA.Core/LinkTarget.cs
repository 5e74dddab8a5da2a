using System;

namespace LORSANIA.Core
{
	/// <summary>
	/// Enum indicating the different options when rendering a target on a link
	/// </summary>
	public enum LinkTarget
	{
		/// <summary>
		/// First member, so Self is the zero default value.
		/// </summary>
		Self,
		New
	}
}
